using UnityEngine;

/// <summary>
/// A number or word drawn in one of the game's sprite fonts.
/// </summary>
public class TextLable : MonoBehaviour
{
    public enum WORDTYPE
    {
        cj1,
        cj2,
        Ready,
        ITEM,
        GOLD
    };

    public WORDTYPE wordType;
    public float size;
    public float scale = 1;
    public int order;
    public string text = "";

    public void initParam(WORDTYPE type, float fontSize, float fontScale, int sortingOrder, bool flag = false)
    {
        wordType = type;
        size = fontSize;
        scale = fontScale;
        order = sortingOrder;
    }
}
