/*
 * Calls the current Android activity's Java methods for payment setup, payment and messages, and
 * receives payment and Tapjoy point results that update WindowCJ and PlayerPerfsData. With
 * GameConfig.debugType 3, init and payment skip Java and report success directly. The ttt field
 * collects a text trace of each Java call.
 */
using UnityEngine;
namespace mp.demo{
	public class AndroidProvider : MonoBehaviour {

		private static AndroidProvider _instance; 
		
		public static AndroidProvider instance{
			get{return _instance;}
		}
		private string ttt = string.Empty;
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
			ttt = "testnormal1";
			AndroidJavaClass jc = new AndroidJavaClass(packageStr);
			ttt += "\n"+jc;
			// The activity comes from UnityPlayer's static currentActivity field.
			AndroidJavaObject jo = (AndroidJavaObject)jc.GetStatic<AndroidJavaObject>(activityStr);
			ttt += "\n"+jo;
			
			jo.Call("initPay");

			ttt += "\n================";
		}
		public void callAction(int idx){
			if(GameConfig.debugType == 3){
				// The fake code ends in idx, so payOK reads back the same index.
				payOK("1231231231"+idx);
				return;
			}
			ttt = "startPay";
			AndroidJavaClass jc = new AndroidJavaClass(packageStr);
			ttt += "\n"+jc;
			AndroidJavaObject jo = (AndroidJavaObject)jc.GetStatic<AndroidJavaObject>(activityStr);
			ttt += "\n"+jo;

				// The index is sent to Java as a string, such as "4".
				jo.Call("startPay",""+idx);
			
			ttt += "\n================";
		}
		private void initok(string code){
			ttt = "intiok="+code;
			print ("init ok  in unity-----------");
			WindowCJ.instance.openCJWin();
			print ("init ok  in unity-------------");
		}
		private void payOK(string paycode){
			ttt = "paycode="+paycode;
			// Only the code's last character is used as the index, so "12312312314" credits item
			// 4.
			onPayOK (int.Parse(paycode.Substring(paycode.Length - 1, 1)));
		}
		private void onPayOK(int idx){
			WindowCJ.instance.doAddDiamond (idx);
		}
		private void payFail(string paycode){
			ttt = "payfail="+paycode;
			// A failed payment reopens the shop window without crediting anything.
			WindowCJ.instance.openCJWin();
		}

	
		/// <summary>
		/// Unlike IOSProvider, these handlers take ints; the reported total replaces the stored
		/// balance.
		/// </summary>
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
			// Earned points are added to the stored total, so 40 plus 15 stores 55, and then
			// "upUI" is refreshed.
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
			// Both Java references sit in using blocks so they are disposed after the call;
			// nothing runs in the editor.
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
		/// <summary>
		/// Overload for Java methods that take no argument.
		/// </summary>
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
