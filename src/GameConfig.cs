using UnityEngine;
using System.Xml;

/// <summary>
/// Settings and state shared by the windows: screen size, the diamond amounts of config.xml and
/// the game status.
/// </summary>
public class GameConfig
{
    // Stays 0: other values are debug switches (3 and 100 pass purchase checks).
    public static int debugType = 0;
    // True while ScenceChange runs a transition.
    public static bool isProgress = false;
    public static float screenWidth = 600;
    public static float screenHeight = 900;
    // 1-6: the charge packs of WindowCJ, 7-8: the two gifts of GiftUI.
    public static int[] goldArr = new int[8];
    // 1 playing, 2 paused or ready, 3 failed, 4 won.
    public static int gameStatu = 0;
    public static bool isShowPause = false;
    public static int showUnlock = -1;
    public static int showUpdateStars = -1;
    public static string SCREENSHOT_NAME = "screenshot.png";
    public static bool isweb = false;
    // Where config.xml and the level files are fetched from when isweb is true.
    public static string webURL = "http://localhost:8000/";

    /// <summary>
    /// The width stays 600; the height follows the screen's aspect.
    /// </summary>
    public static void iniScreen()
    {
        screenHeight = screenWidth * Screen.height / Screen.width;
    }

    public static void initConfig(XmlDocument doc)
    {
        XmlNodeList golds = doc.SelectNodes("config/gold");
        for (int i = 0; i < golds.Count && i < goldArr.Length; i++)
        {
            goldArr[i] = int.Parse(golds[i].InnerText);
        }
    }

    public static string GetDefaultFilePath()
    {
        return Application.persistentDataPath + "/";
    }

    public static bool IsFileExist(string fileName)
    {
        return System.IO.File.Exists(GetDefaultFilePath() + fileName);
    }
}
