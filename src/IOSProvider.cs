/*
 * Bridges the game to native iOS functions for payment, full-screen ads, video and Tapjoy points,
 * and takes their results through public callbacks that parse the string and update
 * PlayerPerfsData or the WindowCJ shop. A payment result is matched by the last digit of the code
 * built in callAction. Tapjoy setup starts in Start and, once reported ready, settles a pending
 * spend or fetches the balance. Each ready-state field holds the last value a request set or a
 * callback reported.
 */
using UnityEngine;
using System.Runtime.InteropServices; 
public class IOSProvider : MonoBehaviour {

	public int videoIndex = 0;
	public int isTapjoyReadyIndex = 0;
	public int isFullScreenAdReadyIndex = 0;

	[DllImport("__Internal")]  
	private static extern void initTapjoy(); 
//	iap;将要付的钱代入IOS的方法 
	[DllImport("__Internal" ,EntryPoint="testPay")]  
	private static extern void testPay(string paycode ); 
	[DllImport("__Internal",EntryPoint="GetFullScreenAd")]  
	private static extern void GetFullScreenAd(); 

//	弹广告用的方法
	[DllImport("__Internal",EntryPoint="ShowFullScreenAd")]  
	private static extern void ShowFullScreenAd(); 

	[DllImport("__Internal",EntryPoint="checkVideo")]  
	private static extern void checkVideo(); 

//	播放视频 
	[DllImport("__Internal",EntryPoint="showVideo")]  
	private static extern void showVideo(); 




	//	获取自由币个数 
//	请求钢镚 
	[DllImport("__Internal",EntryPoint="GetTapPoints")]  
	private static extern void GetTapPoints(); 
	
//	展示积分农场
	[DllImport("__Internal",EntryPoint="showOffers")]   
	private static extern void showOffers();  
	
//	钢镚如何减少  
	[DllImport("__Internal",EntryPoint="SpendTapPoints")]   
	private static extern void SpendTapPoints(int spendNum); 
	private string ttt = "等待中";

	private static IOSProvider _instance = null;
	public static IOSProvider instance{
		get{return _instance;}
	}
	private void Start () {
		_instance = this;
		oninitTapjoy ();
		
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void callAction(int idx){
		// The index is appended to "1000", so idx 3 sends "10003".
		string code = "1000" + idx;
		testPay (code);
	}
	
	public void testResault(string res){
		Debug.Log("testResault="+res);

		int resi = int.Parse (res);
		// Values above 1000 count as success, and the final character is read back as the index,
		// so "10003" credits WindowCJ item 3; any other value reopens the shop window.
		if (resi > 1000) {
			
			string codestr = res.Substring(res.Length - 1, 1);
			Debug.Log("codestr="+codestr);
			
			int idx =int.Parse(codestr);
			
			onPayOK(idx);
		} else {
			WindowCJ.instance.openCJWin();
		}
	}
	
	private void onPayOK(int idx){
		WindowCJ.instance.doAddDiamond (idx);
	}

	public void oninitTapjoy(){
		
		// -1 marks setup as pending; in the editor the native call is skipped, so the value stays
		// -1.
		isTapjoyReadyIndex = -1;
		
		if (!Application.isEditor) {
			initTapjoy ();
		}
		
	}
	
	public void initTapjoyEnd(string result){
		isTapjoyReadyIndex = int.Parse(result);
		print ("unity result :" +result + "/isTapjoyReadyIndex:"+isTapjoyReadyIndex);
		// A reported 2 starts onSpendTapPoints, which spends the stored pending amount or, if
		// there is none, asks for the balance.
		if (isTapjoyReadyIndex == 2) {
			onSpendTapPoints();
		}
	}
	
	public void onGetFullScreenAd(){
		
		// Set to 1 before the request; GetFullScreenAdResault overwrites it with the parsed reply.
		isFullScreenAdReadyIndex = 1;
		if (!Application.isEditor)
			GetFullScreenAd ();
		
	}
	public void onShowFullScreenAd(){
		
		ShowFullScreenAd ();
		
	}
	
	public void GetFullScreenAdResault(string result){
		isFullScreenAdReadyIndex = int.Parse(result);
	}

	public void ShowFullScreenAdEnd(){
		WindowManager.WinManager.onGGPopUP ();
	}
	
	public void onCheckVideo(){
		
		videoIndex = 1;
		
	}
	
	public void checkVideoEnd(string videoStr){
		
		videoIndex = int.Parse (videoStr);
		WindowCJ.instance.showVideoBtn ();
		
	}
	public void showVideoEnd(string videoStr){
		// Only the reply "1" grants a reward, the same one as buying WindowCJ item 1.
		if (videoStr == "1") {
		
			WindowCJ.instance.doAddDiamond (1);
		}
		
	}
	
	public void callShowVideo(){
		
	}
	
	public void onGetTapPoints(){
		GetTapPoints ();
	}
	public void HandleGetTapPointsSucceeded(string totalPoints)
	{
		
		
		// The reported total replaces the stored balance and the pending spend is reset to 0;
		// int.Parse throws on non-numeric text.
		PlayerPerfsData.setTapjoyTotalDiamon (int.Parse (totalPoints));
		PlayerPerfsData.setTapjoyTotalDiamonSpend (0);
		
		GameObject btn = GameObject.Find ("upUI");
		if(btn){
			btn.SendMessage("refreshUI");
		}
		
	}
	
	public void onShowOffers(){
		showOffers ();
	}
	
	public void HandleTapPointsEarned(string earnPoints)
	{
		
		// Earned points are added to the stored total, so 40 stored plus "15" stores 55; the UI is
		// not refreshed here.
		int diamondNum = PlayerPerfsData.getTapjoyTotalDiamon() + int.Parse(earnPoints);
		PlayerPerfsData.setTapjoyTotalDiamon(diamondNum);
		
	}


	public void onSpendTapPoints(){
		
		int num = PlayerPerfsData.getTapjoyTotalDiamonSpend ();
		
		// A positive pending amount is spent, while zero or a negative amount falls back to
		// fetching the balance.
		if(num >  0)
			SpendTapPoints (num);
		else
			onGetTapPoints ();
		
		
	}
	
	public void HandleSpendTapPointsSucceeded(string totalpoints)
	{
		PlayerPerfsData.setTapjoyTotalDiamon (int.Parse(totalpoints));
		PlayerPerfsData.setTapjoyTotalDiamonSpend (0);
		
		GameObject btn = GameObject.Find ("upUI");
		if(btn){
			btn.SendMessage("refreshUI");
		}
	}
	

}
