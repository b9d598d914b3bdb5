/*
 * Shows tutorial guides. showGuide stores the step in PlayerPerfsData, destroys any guide already
 * on screen, instantiates the guide prefab under this window and passes the step and type to its
 * Guide1. checkGuide chooses the step from the current level for levels 1 to 4.
 */
using UnityEngine;

public class WindowGuide : WindowBase
{
    public static WindowGuide instance;
    private GameObject guide;
    private void Start()
    {
        // Only the first window to start becomes the shared instance; later ones do not replace
        // it.
        if (instance == null)
            instance = this;
    }

    public void showGuide(int idx, int ty)
    {
        PlayerPerfsData.setNewHandType(idx);
        clearGuide();
        GameObject obj = PreData.instance.getPreByName("ui/guide/guide1");
        guide = Instantiate(obj) as GameObject;
        guide.transform.parent = transform;
        Guide1 gui = guide.GetComponent("Guide1") as Guide1;
        gui.showFix(idx, ty);
    }
    public void pauseShow()
    {
        showGuide(1, 1);
    }
    /// <summary>
    /// Returns true only when the level is 1 to 4; other levels show nothing and return false.
    /// </summary>
    public bool checkGuide()
    {
        bool showV = false;
        int levelidx = ScenceData.instance.currentLevelIndex;
        switch (levelidx)
        {
            case 1:
                showGuide(1, 0);
                showV = true;
                break;

            case 2:
                {
                    showGuide(2, 0);
                    showV = true;
                    break;
                }

            case 3:
                showGuide(3, 0);
                showV = true;
                break;

            case 4:
                if (PlayerPerfsData.getSkillLock() == true)
                {
                    // Sets the count of item 0 to exactly 1 rather than adding one, and makes it
                    // the current item.
                    PlayerPerfsData.setItemNum(0, 1);
                    PlayerPerfsData.setCurrentItem(0);
                }

                showGuide(4, 0);
                showV = true;
                break;
        }
        return showV;
    }

    public void clearGuide()
    {
        if (guide != null)
        {
            Destroy(guide);
            guide = null;
        }
    }
}
