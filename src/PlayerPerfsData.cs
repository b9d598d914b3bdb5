using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs.
/// </summary>
public class PlayerPerfsData
{
    public static int getDiamon()
    {
        return PlayerPrefs.GetInt("diamon", 0);
    }

    public static void addDiamon(int num)
    {
        PlayerPrefs.SetInt("diamon", getDiamon() + num);
    }

    public static int getGold()
    {
        return PlayerPrefs.GetInt("gold", 0);
    }

    public static void addGold(int num)
    {
        PlayerPrefs.SetInt("gold", getGold() + num);
    }

    public static int getItemNum(int idx)
    {
        return PlayerPrefs.GetInt("item" + idx, 0);
    }

    public static void setItemNum(int idx, int num)
    {
        PlayerPrefs.SetInt("item" + idx, num);
    }

    /// <summary>
    /// -1 while no item has been chosen.
    /// </summary>
    public static int getCurrentItemIndex()
    {
        return PlayerPrefs.GetInt("currentItem", -1);
    }

    public static void setCurrentItem(int idx)
    {
        PlayerPrefs.SetInt("currentItem", idx);
    }

    /// <summary>
    /// 1 once the guide of that type has been shown, else 0.
    /// </summary>
    public static int getNewHandType(int type)
    {
        return PlayerPrefs.GetInt("newHand" + type, 0);
    }

    public static void setNewHandType(int type)
    {
        PlayerPrefs.SetInt("newHand" + type, 1);
    }

    /// <summary>
    /// Skills stay locked until the level-4 guide has been shown.
    /// </summary>
    public static bool getSkillLock()
    {
        return getNewHandType(4) == 0;
    }

    public static int getTapjoyTotalDiamon()
    {
        return PlayerPrefs.GetInt("tapjoyTotal", 0);
    }

    public static void setTapjoyTotalDiamon(int num)
    {
        PlayerPrefs.SetInt("tapjoyTotal", num);
    }

    /// <summary>
    /// Tapjoy points still to be spent on the server.
    /// </summary>
    public static int getTapjoyTotalDiamonSpend()
    {
        return PlayerPrefs.GetInt("tapjoySpend", 0);
    }

    public static void setTapjoyTotalDiamonSpend(int num)
    {
        PlayerPrefs.SetInt("tapjoySpend", num);
    }
}
