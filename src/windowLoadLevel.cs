/*
 * Makes sure the current level's data is in ScenceData before play. Cached data goes straight to
 * onprepareGame. Otherwise "level<N>.xml" is loaded from the web or Resources, parsed into a
 * LevelData and stored under that index. onprepareGame then tells WindowManager to pop up the
 * window and finish init. Start disables the component, and onLoadLevel enables it only while
 * loading.
 */
using UnityEngine;
using System.Collections;

public class WindowLoadLevel : MonoBehaviour
{
    private void Start()
    {
        enabled = false;
    }

    private void Update() { }

    public void onLoadLevel()
    {
        enabled = true;
        startLoadLevelData();
    }
    public void startLoadLevelData()
    {
        // Once a level is stored, later calls skip loading and go straight on.
        if (ScenceData.instance.getLeveldata(ScenceData.instance.currentLevelIndex) == null)
        {
            if (GameConfig.isweb)
                StartCoroutine("loadLevel");
            else
                resourceLevelData();
        }
        else
        {
            onprepareGame();
        }
    }

    private IEnumerator loadLevel()
    {
        int levelIndex = ScenceData.instance.currentLevelIndex;
        // Level 3 gives webURL + "level3.xml"; the Resources path for the same level is
        // "level/level3".
        string url = GameConfig.webURL + "level" + levelIndex + ".xml";
        WWW wwwData = new WWW(url);
        while (!wwwData.isDone)
        {
            Debug.Log("Getting GetXML" + url);
            yield return wwwData;
        }

        if (wwwData.error == null)
        {
            ParseLevelXml(wwwData);
        }
        else
        {
            onLoadErr();
        }
    }

    public void ParseLevelXml(WWW www)
    {
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(www.text);
        LevelData ldata = new LevelData();
        ldata.initList(doc);

        // The index is read again after parsing, so the data is stored under whatever level is
        // current at that moment.
        int idx = ScenceData.instance.currentLevelIndex;
        ScenceData.instance.addLevelData(idx, ldata);

        onprepareGame();
    }

    private void onLoadErr()
    {
        Debug.Log("fail Getting GetXML");
        // Failure restarts the whole load through onLoadLevel, with no attempt limit.
        onLoadLevel();
    }

    private void onprepareGame()
    {
        enabled = false;
        // onPopUpWin runs before onWinInitOver.
        WindowManager.WinManager.onPopUpWin();
        WindowManager.WinManager.onWinInitOver();
    }

    private void resourceLevelData()
    {

        int levelIndex = ScenceData.instance.currentLevelIndex;
        string url = "level/level" + levelIndex;
        TextAsset _xml1 = Resources.Load(url, typeof(TextAsset)) as TextAsset;

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.Load(new System.IO.MemoryStream(_xml1.bytes));
        LevelData ldata = new LevelData();
        ldata.initList(doc);
        ScenceData.instance.addLevelData(levelIndex, ldata);

        onprepareGame();
    }
}
