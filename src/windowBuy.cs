/*
 * Shop popup for the single item picked by the static showIndex. It shows the item's icon, title,
 * price and owned count, and lets the player buy the item with gold or diamonds or make it the
 * current item. Callers set showIndex and then call open, which rebuilds the views through
 * initItem, refreshUI and showInfo. A purchase updates PlayerPerfsData, then broadcasts refreshUI
 * to the grandparent hierarchy and showGold to downContainer so other panels redraw. Textures come
 * from the per-scene shop folder that getFolderStr picks.
 */
using UnityEngine;

public class WindowBuy : WindowBase
{
    private float yy2;

    private float yy1;
    private float xx2;
    private float xx1;
    private Vector3 btnPosition;
    /// <summary>
    /// Divisor that turns the gold price into a diamond price; for example, item 0 costs 500 gold,
    /// so 500 / 10 = 50 diamonds.
    /// </summary>
    private int hV = 10;
    /// <summary>
    /// Static so a caller can choose the item before open. Prices exist for 0 to 8, and texture
    /// names use showIndex + 1.
    /// </summary>
    public static int showIndex = 0;

    private void Start()
    {
        addBtn("buyGold", "onGold");
        addBtn("buyUse", "onUse");
        initView();
        btnPosition = new Vector3(0, -293f, 0f);

        float winHeight = 630;
        xx1 = 80;
        xx2 = 520;

        // Centres a 630-high window and shifts it by 50; with screenHeight 960, yy1 = 165 + 50 =
        // 215 and yy2 = 795 + 50 - 80 = 765.
        yy1 = (GameConfig.screenHeight - winHeight) / 2 + 50;
        yy2 = (GameConfig.screenHeight + winHeight) / 2 + 50 - 80;
    }

    public void open()
    {
        SoundEffctManager.instance.playEffectSound(15);
        initItem();
        this.gameObject.SetActive(true);
    }

    public void initItem()
    {
        // Icon paths are 1-based, so showIndex 2 loads "ui/items/3". If no texture is found, the
        // previous icon sprite is left in place.
        Texture2D tt1 = IMGData.instance.getTexture("ui/items/" + (showIndex + 1));
        Transform titem = TransformUtil.getChildByName(transform, "skillIco");
        if (tt1)
        {
            (titem.GetComponent("SpriteRenderer") as SpriteRenderer).sprite = Sprite.Create(tt1, new Rect(0, 0, tt1.width, tt1.height), new Vector2(0.5f, 0.5f), 1);
        }

        Texture2D img21 = IMGData.instance.getTexture(getFolderStr() + "itemInfo/" + (showIndex + 1));
        initRenderer("title", img21, new Rect(0, 0, img21.width, img21.height), new Vector2(0.5f, 0.5f));
        refreshUI();

        showInfo();
    }

    private void refreshUI()
    {
        // The "uiUse" child is visible only when this item is already the current item.
        bool showUse = PlayerPerfsData.getCurrentItemIndex() == showIndex;
        transform.Find("uiUse").gameObject.SetActive(showUse);
        Transform skillIco = TransformUtil.getChildByName(transform, "skillIco");

        int num = PlayerPerfsData.getItemNum(showIndex);
        TextLable tl = (skillIco.Find("skillNum").GetComponent("TextLable")) as TextLable;
        // initParam runs before text is assigned, so the count is drawn with these item-style
        // settings.
        tl.initParam(TextLable.WORDTYPE.ITEM, 40, 0.75f, 205, true);
        tl.text = "" + num;
    }

    private bool checkIsPress(Vector3 ps, Vector3 pt)
    {
        // Point-in-box test for a 135 x 130 box centred on pt, with exclusive edges; for pt at
        // (0,0), ps.x must lie strictly between -67.5 and 67.5.
        float boxHeight = 130;
        float boxWidth = 135;
        if (ps.x > pt.x - (boxWidth / 2) && ps.x < pt.x + (boxWidth / 2) && ps.y > pt.y - (boxHeight / 2) && ps.y < pt.y + (boxHeight / 2))
        {
            return true;
        }
        return false;
    }

    public void onclose()
    {
        SoundEffctManager.instance.playEffectSound(15);
        // Stops running tweens before the parent handles closeBuy.
        iTween.Stop();
        transform.parent.SendMessage("closeBuy");
    }

    public void onDiamon()
    {
        // Integer division: a 300-gold item needs 30 diamonds, and a 100-gold item needs 10.
        if (PlayerPerfsData.getDiamon() < getGoldNum() / hV)
        {
            showCJ();
        }
        else
        {
            PlayerPerfsData.addDiamon(-(getGoldNum() / hV));

            PlayerPerfsData.setItemNum(showIndex, PlayerPerfsData.getItemNum(showIndex) + 1);

            transform.parent.parent.BroadcastMessage("refreshUI");
            GameObject obgj = GameObject.Find("downContainer");
            obgj.BroadcastMessage("showGold");
            SoundEffctManager.instance.playEffectSound2(0x10);
        }
    }

    public void onGold()
    {
        // When debugType is 100, the purchase goes ahead whatever the balance, and addGold still
        // subtracts the price.
        if (PlayerPerfsData.getGold() >= getGoldNum() || GameConfig.debugType == 100)
        {
            PlayerPerfsData.addGold(-getGoldNum());

            PlayerPerfsData.setItemNum(showIndex, PlayerPerfsData.getItemNum(showIndex) + 1);

            transform.parent.parent.BroadcastMessage("refreshUI");
            GameObject obgj = GameObject.Find("downContainer");
            obgj.BroadcastMessage("showGold");
            SoundEffctManager.instance.playEffectSound2(0x10);
        }
        else
        {
            showCJ();
        }
    }

    public void onUse()
    {
        PlayerPerfsData.setCurrentItem(showIndex);

        // Broadcasts only to the direct parent, unlike the purchase paths, which broadcast to the
        // grandparent.
        transform.parent.BroadcastMessage("refreshUI");

        GameObject obj = GameObject.Find("btnSkill");
        // The skill button may not be in the scene, so it is refreshed only if found.
        if (obj)
        {
            ButtonSkill btns = obj.GetComponent("ButtonSkill") as ButtonSkill;
            btns.refreshUI();
        }
        onclose();
    }

    private void showInfo()
    {
        TextLable goldLab = (TransformUtil.getChildByName(transform, "txtGold").GetComponent("TextLable") as TextLable);
        goldLab.initParam(TextLable.WORDTYPE.GOLD, 16, 0.8f, 205);
        int num = getGoldNum();
        goldLab.text = num.ToString();

        Transform bg = TransformUtil.getChildByName(transform, "itemWord");
        SpriteRenderer spriteRenderer = bg.GetComponent("SpriteRenderer") as SpriteRenderer;
        // The scene number is fixed at 1 here, unlike getFolderStr. File names are "item0" plus
        // showIndex + 1, so showIndex 0 loads ".../itemInfo/item01".
        int stageidx = 1;
        Texture2D img = IMGData.instance.getTexture("scences/scence" + stageidx + "/shop/itemInfo/item0" + (showIndex + 1));
        spriteRenderer.sprite = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(0.5f, 0.5f), 1);
    }

    private void initView()
    {

        string folder = getFolderStr();
        Texture2D img = IMGData.instance.getTexture(folder + "shopback");
        initRenderer("shopBuy", img, new Rect(0, 0, img.width, img.height), new Vector2(0.5f, 0.5f));

        Texture2D img2 = IMGData.instance.getTexture(folder + "itemBackShow");
        initRenderer("itemBackShow", img2, new Rect(0, 0, img2.width, img2.height), new Vector2(0.5f, 0.5f));

        Texture2D img3 = IMGData.instance.getTexture(folder + "buyUse");
        initRenderer("useUI", img3, new Rect(0, 0, img3.width, img3.height), new Vector2(0.5f, 0.5f));
    }

    public void showCJ()
    {
        WindowCJ.instance.openCJWin();
    }

    private string getFolderStr()
    {
        // The scene index is 0-based and folder names are 1-based; any positive debugType forces
        // scene 3.
        int stageidx = ScenceData.instance.currentScenceIndex + 1;
        if (GameConfig.debugType > 0)
        {
            stageidx = 3;
        }
        string folder = "scences/scence" + stageidx + "/shop/";
        return folder;
    }

    private int getGoldNum()
    {
        int num = 0;
        // Any index outside 0 to 8 returns 0, so the displayed price is 0 and onGold subtracts
        // nothing.
        switch (showIndex)
        {
            case 0:
                num = 500;
                break;

            case 1:
                num = 200;
                break;

            case 2:
                num = 300;
                break;

            case 3:
                num = 200;
                break;

            case 4:
                num = 200;
                break;

            case 5:
                num = 300;
                break;

            case 6:
                num = 100; break;
            case 7:
                num = 100;
                break;
            case 8:
                num = 100;
                break;
        }
        return num;
    }
}
