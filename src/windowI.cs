/*
 * Window with one OK button that asks the parent WindowMain to hide it and re-enable the main
 * buttons.
 */
using UnityEngine;

public class WindowI : WindowBase
{
    private void Start()
    {
        initBtns();
    }

    private void initBtns()
    {
        addBtn("btnOK", "onOK");
    }

    public void onOK()
    {
        (transform.parent.GetComponent("WindowMain") as WindowMain).onHideII();
    }
}
