using UnityEngine;

/// <summary>
/// A shop item; its name is the item index. A click sends that name with callWhenFinished.
/// </summary>
public class ButtonShopItem : ButtonBase
{
    private int itemIndex
    {
        get { return int.Parse(name); }
    }

    public void initButton()
    {
        Texture2D tt = IMGData.instance.getTexture("ui/items/" + (itemIndex + 1));
        (GetComponent("SpriteRenderer") as SpriteRenderer).sprite = Sprite.Create(tt, new Rect(0, 0, tt.width, tt.height), new Vector2(0.5f, 0.5f), 1);
        refreshUI();
    }

    public void refreshUI()
    {
        TextLable num = TransformUtil.getChildByName(transform, "txtNum").GetComponent("TextLable") as TextLable;
        num.text = "" + PlayerPerfsData.getItemNum(itemIndex);
    }

    protected override void OnMouseUpAsButton()
    {
        if (btnEnable)
        {
            eventReceiver.SendMessage(callWhenFinished, name);
        }
    }
}
