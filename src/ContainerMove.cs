using UnityEngine;
using System.Collections;

/// <summary>
/// The game's scrolling background: whether it renders, and the items placed on it.
/// </summary>
public class ContainerMove
{
    private static ContainerMove _instance;
    public bool isRend;
    private ArrayList backItems = new ArrayList();

    public static ContainerMove getInstance()
    {
        if (_instance == null)
        {
            _instance = new ContainerMove();
        }
        return _instance;
    }

    public void startRend()
    {
        isRend = true;
    }

    public void stopRend()
    {
        isRend = false;
    }

    public void clearBackItems()
    {
        foreach (GameObject item in backItems)
        {
            Object.Destroy(item);
        }
        backItems.Clear();
    }
}
