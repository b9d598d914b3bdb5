using UnityEngine;
namespace mp.demo{
	public class AndroidProvider : MonoBehaviour {

		private static AndroidProvider _instance; 
		
		public static AndroidProvider instance{
			get{return _instance;}
		}
		private string statusText = string.Empty;
		private string packageStr = "com.unity3d.player.UnityPlayer";
		private string activityStr = "currentActivity";
		void Start () {
			_instance = this;
		}

		// Update is called once per frame
		void Update () {
		
		}
		public void callInit(){
			if(GameConfig.debugType == 3){
				initok("");
				return;
			}
			statusText = "testnormal1";
			AndroidJavaClass jc = new AndroidJavaClass(packageStr);
			statusText += "\n"+jc;
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>(activityStr);
			statusText += "\n"+jo;
			
			jo.Call("initPay");

			statusText += "\n================";
		}
		public void callAction(int idx){
			if(GameConfig.debugType == 3){
				payOK("1231231231"+idx);
				return;
			}
			statusText = "startPay";
			AndroidJavaClass jc = new AndroidJavaClass(packageStr);
			statusText += "\n"+jc;
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>(activityStr);
			statusText += "\n"+jo;

				jo.Call("startPay",""+idx);
			
			statusText += "\n================";
		}
		private void initok(string code){
			statusText = "intiok="+code;
			print ("init ok  in unity-----------");
			WindowCJ.instance.openCJWin();
			print ("init ok  in unity-------------");
		}
		private void payOK(string paycode){
			statusText = "paycode="+paycode;
			onPayOK (int.Parse(paycode.Substring(paycode.Length - 1, 1)));
		}
		private void onPayOK(int idx){
			WindowCJ.instance.doAddDiamond (idx);
		}
		private void payFail(string paycode){
			statusText = "payfail="+paycode;
			WindowCJ.instance.openCJWin();
		}

	
		public void HandleGetTapPointsSucceeded(int totalPoints)
		{
			PlayerPerfsData.setTapjoyTotalDiamon (totalPoints);
			GameObject btn = GameObject.Find ("upUI");
			if(btn){
				btn.SendMessage("refreshUI");
			}
		}
		public void HandleTapPointsEarned(int earnPoints)
		{
			int diamondNum = PlayerPerfsData.getTapjoyTotalDiamon () + earnPoints;
			PlayerPerfsData.setTapjoyTotalDiamon (diamondNum);
			GameObject btn = GameObject.Find ("upUI");
			if(btn){
				btn.SendMessage("refreshUI");
			}
		}
		public void HandleSpendTapPointsSucceeded(int totalpoints)
		{
			PlayerPerfsData.setTapjoyTotalDiamon (totalpoints);
			PlayerPerfsData.setTapjoyTotalDiamonSpend (0);
			
			updateUI ();
		}
		void updateUI ()
		{
			GameObject btn = GameObject.Find ("upUI");
			if(btn){
				btn.SendMessage("refreshUI");
			}
		}

		public void showJavaMsg(string msg){
			if (Application.isEditor)
				return;
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("showJavaMsg",msg);
				}
			}
		}
		
		public void callJavaStr(string funcName,string param){
			if (Application.isEditor)
				return;
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call(funcName,param);
				}
			}
		}
		public void callJavaStr(string funcName){
			if (Application.isEditor)
				return;
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call(funcName);
				}
			}
		}
	}
}
