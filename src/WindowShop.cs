/*
 * In-game shop panel that skins itself with textures for the current scene, slides in from above
 * the camera, and hands item purchases to a child WindowBuy panel. While a purchase is open,
 * showBuy disables the panel's buttons. closeBuy re-enables them and broadcasts enableBtns to
 * "shopUI".
 */
using UnityEngine;

public class WindowShop : WindowBase {
	private float yy1;
	private float yy2;
	private float xx1;
	private float xx2;
	private Vector3 btnPosition;
	
	// Use this for initialization
	void Start () {
		addBtn ("btnMainGame", "onShowMain");
		initView();

		btnPosition = new Vector3 (0, -293, 0);

		float length = 630;
		xx1 = 80;
		xx2 = 520;

		// Bounds around a 630-high band centred on the screen: with screenHeight 960, yy1 is 255
		// and yy2 is 765.
		yy1 = (GameConfig.screenHeight - length)/2.0f + 50+40;
		yy2 = (GameConfig.screenHeight + length)/2.0f + 50-80;

		if (GameConfig.screenHeight < 1000) {
			TransformUtil.getChildByName(transform,"shopUI").localScale =new Vector3(0.8f,0.8f,0.8f);
			TransformUtil.getChildByName(transform,"buyUI").localScale =new Vector3(0.8f,0.8f,0.8f);
		}
		
	}
	
	bool checkIsPress(Vector3 ps,Vector3 pt){
		float w = 135;
		float h = 130;
		// Hit box 135 wide and 130 high, centred on pt, with its edges excluded: for pt at 0,0, x
		// must lie strictly between -67.5 and 67.5.
		if (ps.x > pt.x - w / 2.0f && ps.x < pt.x + w / 2.0f && ps.y > pt.y - h / 2.0f && ps.y < pt.y + h / 2.0f) {
			return true;
		}
		return false;
	}
	public void open(){
		SoundEffctManager.instance.playEffectSound(15);
		MainPopUpSys.instance.showBack (100);
		gameObject.SetActive (true);
		// The panel starts one screen height above the camera and then tweens to 50 above the
		// camera's y in 0.7 seconds; iTween.Stop with no target first halts every running tween.
		transform.position = new Vector3 (Camera.main.transform.position.x,Camera.main.transform.position.y+GameConfig.screenHeight,0);
		((WindowShopItems)TransformUtil.getChildByName(transform,"itemContainer").GetComponent("WindowShopItems")).checkBtns();
		iTween.Stop();
		iTween.MoveTo(gameObject,iTween.Hash("y",Camera.main.transform.position.y + 50,"time",0.7f));
	}
	public void onShowMain(){
		iTween.Stop ();
		WindowCount.instance.showCount (true);
		gameObject.SetActive (false);
	}
	void hideShop(){
		SoundEffctManager.instance.playEffectSound(15);
		iTween.Stop ();
		transform.parent.SendMessage("onHideShop");
	}

	public void showBuy()
	{
		MainPopUpSys.instance.showBack (200);
		enableBtns (false);
		((WindowBuy)TransformUtil.getChildByName(transform,"buyUI").GetComponent("WindowBuy")).open();
	}
	public void closeBuy()
	{
		MainPopUpSys.instance.showBack (100);
		transform.Find ("buyUI").gameObject.SetActive (false);
		enableBtns (true);
		transform.Find ("shopUI").BroadcastMessage ("enableBtns", true);
	}
	void initView(){
		int idx = ScenceData.instance.currentScenceIndex +1;
		// A debugType above 10 forces the art of scene 4.
		if(GameConfig.debugType>10){
			idx = 4;
		}
		string pathStr = "scences/scence"+ idx +"/shop/";

		Texture2D tt = IMGData.instance.getTexture(pathStr+"shopback");
		initRenderer("shopback",tt,new Rect(0,0,tt.width,tt.height),new Vector2(0.5f,0.5f));
		
		Texture2D tt1 =IMGData.instance.getTexture(pathStr+"itemSelect");
		initRenderer("itemSelect",tt1,new Rect(0,0,tt1.width,tt1.height),new Vector2(0.5f,0.5f));
		
		
		Texture2D texture2 = IMGData.instance.getTexture("scences/scence"+ idx +"/btns");
		// The back button uses a 132 by 122 region at 21,9 of the scene's button sheet.
		initRenderer("onback",texture2,new Rect(21,9,132,122),new Vector2(0.5f,0.5f));
		
	}
	
}
