/*
 * Builds a 3 by 3 grid of shop item buttons once, sets their enabled state from the skill lock,
 * and sends a click up as "showBuy" with the item id stored in WindowBuy.showIndex.
 */
using UnityEngine;
public class WindowShopItems : WindowBase {
	public GameObject itemPre;
	// Use this for initialization
	void Start () {
		
		initBtns ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void initBtns(){
		// Start and checkBtns both call this method, and a non-empty btnArr means the grid already
		// exists.
		if (btnArr.Count > 0)
						return;
		int[] items = new int[] {6,8,7,3,4,1,2,5,0};
		for (int i=0; i<9; i++) {
						int idx = items [i];
						float xx = (i % 3 - 1) * 140;
						// Column and row come from i: i 0 sits at -140,130, i 4 at 0,-20 and i 8
						// at 140,-170.
						float yy = (1 - Mathf.FloorToInt (i / 3)) * 150 - 20;
						addItemBtn (new Vector3 (xx, yy, 0), "onClick", idx);
				}
	}
	
	//添加一个按钮
	protected void addItemBtn(Vector3 ps,string funcName,int idx){
		GameObject itemObj = Instantiate (itemPre) as GameObject;
		// The object name is the item id, which onClick parses back into WindowBuy.showIndex.
		itemObj.name = (idx).ToString ();
		itemObj.transform.parent = transform;
		itemObj.transform.localPosition = ps;
		itemObj.transform.localScale =new Vector3(0.9f,0.9f,1);
		ButtonShopItem btnItem = (ButtonShopItem)itemObj.GetComponent ("ButtonShopItem");
		btnItem.eventReceiver = gameObject;
		btnItem.callWhenFinished = funcName;
		btnItem.initButton ();
		btnArr.Add(itemObj);
	}

	public void checkBtns(){
		initBtns ();
		bool btnbo = !PlayerPerfsData.getSkillLock ();
		foreach (GameObject g in btnArr) {
			ButtonShopItem btn = (ButtonShopItem)g.GetComponent("ButtonShopItem");
			btn.btnEnable = btnbo;
			btn.refreshUI();
		}
	}
	
	public void onClick(string idx){
		WindowBuy.showIndex = int.Parse(idx);
		gameObject.SendMessageUpwards ("showBuy");
		enableBtns (false);
	}
}
