using UnityEngine;

/// <summary>
/// The skill button of the game panel; it shows how many of the current item are left.
/// </summary>
public class ButtonSkill : ButtonBase
{
    public void refreshUI()
    {
        int idx = PlayerPerfsData.getCurrentItemIndex();
        TextLable num = TransformUtil.getChildByName(transform, "txtNum").GetComponent("TextLable") as TextLable;
        num.text = idx < 0 ? "" : "" + PlayerPerfsData.getItemNum(idx);
    }
}
