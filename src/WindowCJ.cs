/*
 * Diamond shop window with six priced tiles. Each open fills the tile labels from
 * GameConfig.goldArr and the local price table, a tile click starts PaymentSDK.doCharge with its
 * 1-based number, and doAddDiamond credits a purchase and reopens the window. Start must run first
 * to set the singleton and find the "content" child.
 */
using UnityEngine;

public class WindowCJ:WindowBase {
	private static WindowCJ _instance;
	/// <summary>
	/// Prices per tile, indexed like goldArr, so tile 3 shows 50.
	/// </summary>
	private float[] pricesArr = new float[]  {10,30,50,90,120,150};

	public static WindowCJ instance{get { return _instance;}}
	private GameObject cjContent;

	void Start () {
		_instance = this;
		transform.position = new Vector3(300,GameConfig.screenHeight/1.75f,0);
		cjContent = TransformUtil.getChildByName (transform,"content").gameObject;
		// The content is scaled to 0.8 only on screens less than 900 high.
		if (GameConfig.screenHeight < 900) {
				cjContent.transform.localScale = new Vector3(0.8f,0.8f,1);
		}
		addBtn("btnOK","onBtnOK");
		addBtn("ico1","onico1");
		addBtn("ico2","onico2");
		addBtn("ico3","onico3");
		addBtn("ico4","onico4");
		addBtn("ico5","onico5");
		addBtn("ico6","onico6");
	}

	void initDiamon(string icoName){
				
				// Reads the single digit after "ico", so "ico3" gives idx 3, goldArr[2] diamonds
				// and price 50.
				string sidx = icoName.Substring (3, 1);
		
				int idx = int.Parse (sidx) ;

				int diamondNum = GameConfig.goldArr [idx - 1];
		
				float price = pricesArr [idx - 1];
				GameObject ico = TransformUtil.getChildByName (transform,icoName).gameObject;
				
				TextLable diamondLab = (TextLable)TransformUtil.getChildByName(ico.transform,"txtDiamon").GetComponent ("TextLable");
				diamondLab.initParam (TextLable.WORDTYPE.cj2, 16, 1, 505);
		
				diamondLab.text = "" + diamondNum;
		
				TextLable priceLab = (TextLable)TransformUtil.getChildByName(ico.transform,"txtPrice").GetComponent ("TextLable");
				priceLab.initParam (TextLable.WORDTYPE.cj1, 10, 1, 505);
		
				priceLab.text = "" + price;

	}

	// Update is called once per frame
	void Update () {
	
	}
	
	public void openCJWin(){
				// All six tiles are relabelled on every open, before the backdrop is shown at
				// level 400 and the content is activated.
				initDiamon ("ico1");
				initDiamon ("ico2");
				initDiamon ("ico3");
				initDiamon ("ico4");
				initDiamon ("ico5");
				initDiamon ("ico6");
		MainPopUpSys.instance.showBack (400);
		SoundEffctManager.instance.playEffectSound(15);
		cjContent.SetActive (true);
	}
	public void hideCJ(){
		SoundEffctManager.instance.playEffectSound(15);
		
		
		// Without "windowGame(Clone)" the backdrop is hidden; inside a game it returns to level
		// 100, or to 200 while "buyUI" exists.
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
	
	void onico1(){
		PaymentSDK.getInstance.doCharge(1);
	}
	
	void onico2(){
		PaymentSDK.getInstance.doCharge(2);
	}
	
	void onico3(){
		PaymentSDK.getInstance.doCharge(3);
	}
	void onico4(){
		PaymentSDK.getInstance.doCharge(4);
	}

	void onico5(){
		PaymentSDK.getInstance.doCharge(5);
	}

	void onico6(){
		PaymentSDK.getInstance.doCharge(6);
	}

	public void doAddDiamond(int idx){
		// Reopening first relabels the tiles, then goldArr[idx - 1] diamonds are added and "upUI"
		// is told to refresh.
		openCJWin ();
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
	public void onbtnFree(){

	}
 	public void showVideoBtn(){
		
	}
	
	public void onVideoEnd(){
		openCJWin();
	}
}
