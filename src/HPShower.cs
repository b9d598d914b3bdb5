using UnityEngine;

/// <summary>
/// The bar at the bottom of the game panel: the gold, and the buttons that work only in play.
/// </summary>
public class HPShower : WindowBase
{
    void Start()
    {
        // Enabled by WindowCount.onEnd when play starts.
        btnArr.Add(TransformUtil.getChildByName(transform, "btnSkill").gameObject);
        enableBtns(false);
        showGold();
    }

    public void showGold()
    {
        TextLable gold = TransformUtil.getChildByName(transform, "txtGold").GetComponent("TextLable") as TextLable;
        gold.text = "" + PlayerPerfsData.getGold();
    }
}
