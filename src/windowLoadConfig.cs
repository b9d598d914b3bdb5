/*
 * Loads the game config XML once, from GameConfig.webURL when isweb is set or from Resources
 * "level/config" otherwise. The parsed document goes to GameConfig.initConfig. This component then
 * marks loading done, disables itself and lets WindowManager continue through doPopPannel.
 */
using UnityEngine;
using System.Collections;

public class WindowLoadConfig : MonoBehaviour
{
    private bool isStartLoad;

    /// <summary>
    /// 0 while loading, 1 once loaded, -1 after a failed download.
    /// </summary>
    private int _loadConfig;
    private void Start()
    {

    }

    private void Update() { }

    public void startLoadXMl()
    {
        // isStartLoad turns every call after the first into a no-op.
        if (!isStartLoad)
        {
            isStartLoad = true;
            if (GameConfig.isweb)
            {
                startLoadConfig();
            }
            else
            {
                resourceCnfigData();
            }
        }
    }

    private void startLoadConfig()
    {
        if (_loadConfig != 1)
        {
            _loadConfig = 0;
            StartCoroutine("loadConfig");
        }
    }

    private IEnumerator loadConfig()
    {
        string url = GameConfig.webURL + "config.xml" ;
        print("url-----" + url);

        WWW wwwData = new WWW(url);
        while (!wwwData.isDone)
        {
            // Yielding the WWW object suspends the coroutine until the download completes.
            yield return wwwData;
        }

        if (wwwData.error == null)
        {
            ParseConfigXml(wwwData);
        }
        else
        {
            onLoadConfigError();
        }
    }

    private void onLoadConfigError()
    {
        print("load faild");
        // Retries straight away with no delay, as many times as the download fails.
        _loadConfig = -1;
        startLoadConfig();
    }

    public void ParseConfigXml(WWW www)
    {
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(www.text);
        initConfig(doc);
    }

    private void resourceCnfigData()
    {
        string url = "level/config";

        TextAsset _xml1 = Resources.Load(url, typeof(TextAsset)) as TextAsset;

        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.Load(new System.IO.MemoryStream(_xml1.bytes));
        initConfig(xmlDoc);
    }

    private void initConfig(System.Xml.XmlDocument doc)
    {
        GameConfig.initConfig(doc);
        _loadConfig = 1;
        enabled = false;
        WindowManager.WinManager.doPopPannel();
    }
}
