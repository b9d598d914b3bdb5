/*
 * Base window that wires named child buttons to methods on the window and switches them as a
 * group. Subclasses call addBtn during setup to register each button. enableBtns and
 * activeSingleBtn walk that registered list, so they only affect buttons added through addBtn.
 * initRenderer replaces a child's sprite with one built from a texture.
 */
using UnityEngine;
using System.Collections;

//窗口的界面实现接口
public class WindowBase : MonoBehaviour
{

    protected bool isBtnEnabled = true;
    /// <summary>
    /// Holds the button GameObjects rather than their ButtonBase components, in registration order;
    /// each use looks the component up again with GetComponent.
    /// </summary>
    protected ArrayList btnArr = new ArrayList();

    /// <summary>
    /// Finds the child by name and points its ButtonBase at this window's GameObject, with funcName
    /// as the method to call. It then records the child. The child must exist and carry a
    /// ButtonBase.
    /// </summary>
    protected virtual ButtonBase addBtn(string objectName, string funcName)
    {
        GameObject gameobj = TransformUtil.getChildByName(transform, objectName).gameObject;
        ButtonBase btn = gameobj.GetComponent("ButtonBase") as ButtonBase;
        btn.eventReceiver = this.gameObject;
        btn.callWhenFinished = funcName;

        btnArr.Add(gameobj);
        return btn;
    }


    public virtual void enableBtns(bool en)
    {
        isBtnEnabled = en;
        foreach (GameObject btnObj in btnArr)
        {
            ButtonBase btn = btnObj.GetComponent("ButtonBase") as ButtonBase;
            btn.btnEnable = en;
        }
    }

    public virtual void activeSingleBtn(string buttonName, bool isActive)
    {
        foreach (GameObject btnObj in btnArr)
        {
            ButtonBase btn = btnObj.GetComponent("ButtonBase") as ButtonBase;
            // Matches on the GameObject name and changes only the first match before returning; a
            // name that was never registered changes nothing.
            if (btn.name == buttonName)
            {
                btn.gameObject.SetActive(isActive);
                return;
            }
        }
    }

    protected virtual void initRenderer(string uiStr, Texture2D img, Rect rct, Vector2 pt)
    {
        SpriteRenderer spriteRenderer = TransformUtil.getChildByName(transform, uiStr).GetComponent("SpriteRenderer") as SpriteRenderer;
        // The sprite uses 1 pixel per unit, with the given rect and pivot.
        spriteRenderer.sprite = Sprite.Create(img, rct, pt, 1f);
    }
}
