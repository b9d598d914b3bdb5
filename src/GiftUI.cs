/*
 * Gift window whose four buttons pass ids 7 and 8 to PaymentSDK to get a free key or exchange a
 * gift. doAddDiamond reopens the window, credits diamonds from GameConfig.goldArr and asks the
 * "upUI" object to refresh. Start must run before any other call, because it stores the singleton
 * and finds the "content" child that the open and hide methods toggle.
 */
using UnityEngine;

public class GiftUI:WindowBase {
	private static GiftUI _instance;
	private GameObject cjContent;
	public static GiftUI instance{get { return _instance;}}
	void Start () {
		_instance = this;
		transform.position = new Vector3(300,GameConfig.screenHeight/1.75f,0);
		cjContent = TransformUtil.getChildByName (transform,"content").gameObject;
		cjContent.transform.localScale = new Vector3(0.8f,0.8f,1);
		addBtn("btnOK","onBtnOK");
		addBtn("btnGetFreeKey1","onGetFreeKey1");
		addBtn("btnExchangeGift1","onExchangeGift1");
		addBtn("btnGetFreeKey2","onGetFreeKey2");
		addBtn("btnExchangeGift2","onExchangeGift2");
	}
	
	public void openGiftWin(){
		MainPopUpSys.instance.showBack (400);
		SoundEffctManager.instance.playEffectSound(15);
		cjContent.SetActive (true);
	}
	public void hideCJ(){
		SoundEffctManager.instance.playEffectSound(15);
		// With no "windowGame(Clone)" in the scene the backdrop is hidden; otherwise it is shown
		// at level 100, or at 200 while "buyUI" exists.
		if(GameObject.Find("windowGame(Clone)") == null){
			MainPopUpSys.instance.hideBack();
		}else{
			int flag = 100;
			if(GameObject.Find("buyUI")){
				flag = 200;
			}
			MainPopUpSys.instance.showBack(flag);
			
		}
		cjContent.SetActive (false);
	}
	
	void onBtnOK(){
		hideCJ ();
	}
	
	void onGetFreeKey1(){
		PaymentSDK.getInstance.startGetFreeKey (7);
	}
	
	void onExchangeGift1(){
		PaymentSDK.getInstance.startExchangeGift (7);
	}
	void onGetFreeKey2(){
		PaymentSDK.getInstance.startGetFreeKey (8);
	}
	void onExchangeGift2(){
		PaymentSDK.getInstance.startExchangeGift (8);
	}
	public void doAddDiamond(int idx){
		openGiftWin ();
		// idx is 1-based, so idx 7 reads goldArr[6].
		int diamondNum= GameConfig.goldArr [idx - 1];
		PlayerPerfsData.addDiamon (diamondNum);
		updateView ();
	}
	
	void updateView(){
		GameObject btn = GameObject.Find("upUI");
		if(btn){
			btn.SendMessage("refreshUI");
		}
	}
	
}
