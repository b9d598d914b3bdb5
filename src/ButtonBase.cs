using UnityEngine;

/// <summary>
/// A clickable sprite: while enabled, a click sends callWhenFinished to eventReceiver.
/// </summary>
public class ButtonBase : MonoBehaviour
{
    public GameObject eventReceiver;
    public string callWhenFinished;
    public bool btnEnable = true;

    protected virtual void OnMouseUpAsButton()
    {
        if (btnEnable && eventReceiver != null)
        {
            eventReceiver.SendMessage(callWhenFinished);
        }
    }
}
