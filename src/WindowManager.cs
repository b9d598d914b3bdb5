/*
 * Switches between window panels behind a scene transition. startPopPannel records the target
 * window and sends startShowWin to the transition object; doPopPannel then destroys the old panel
 * and calls okPopPannel, which either instantiates the target prefab or, for the game window,
 * passes level loading to the transition object. GameConfig.isProgress stays true during a switch
 * and blocks new requests until popOver clears it.
 */
using UnityEngine;
using System;

/// <summary>
/// WindowManager：程序最初使用，用于切换场景，以及脚本的跳转
/// </summary>
public class WindowManager : MonoBehaviour
{
    // ---编辑
    public GameObject scenceMov; // 场景动画
    winEnum winShow; // 显示的场景
    public GameObject currentPannel; // 当前的窗体
    public GameObject[] pannelPres;  // 所有的窗体
    /// <summary>
    /// Holds the most recently awakened instance, which a later Awake replaces.
    /// </summary>
    public static WindowManager WinManager=null;
    CameraScript camScript;

    /// <summary>
    /// Stage of a switch: -1 before any switch, 0 once requested, 2 when the panel stage runs, and
    /// 3 after a panel is instantiated.
    /// </summary>
    int popState = -1;
    public enum winEnum : int // 场景
    {
        main = 0,
        level,
        shop,
        game,
        piantou,
        pianwei
    };

    private int showCount = 5;
    private int totalCount = 5;

    void Awake()
    {
        if (WindowManager.WinManager != null)
        {
            WindowManager.WinManager=null;
        }
        WindowManager.WinManager=this;//对外静态接口
        GameConfig.iniScreen();
        this.camScript = Camera.main.gameObject.GetComponent("CameraScript") as CameraScript;
        this.scenceMov.SetActive(true);
        // With debug type 2, the first target is the level window instead of main (value 0).
        if (GameConfig.debugType == 2)
        {
            this.winShow = winEnum.level;
        }
    }

    /// <summary>
    /// 开始窗体弹出
    /// </summary>
    /// <param name="win"></param>
    public void startPopPannel(winEnum win)
    {
        this.popState = 0;
        iTween.Stop();
        Resources.UnloadUnusedAssets();
        MainPopUpSys.instance.hideExt();
        // A request that arrives during a transition is dropped after the cleanup above, so
        // winShow keeps its previous target.
        if (GameConfig.isProgress)
        {
            return;
        }
        BufferManager.manager.clearBuffer();
        this.winShow = win;
        // 1:播放移动
        this.onMov();
        this.changeBackSound();
    }

    /// <summary>
    /// 切换窗体后到点Action
    /// </summary>
    private void onMov()
    {
        int i = 0;
        if (this.winShow == winEnum.game)
        {
            // 如果是关卡,那么就分为几步了
            i = 1;
			try {
				Adunion4Unity.Instance.closeBannerAd();
			} catch (Exception) {
				Debug.Log("Close banner ad - Error!");
			}
        }
        this.scenceMov.SetActive(true);
        // The argument is 1 for the game window and 0 for all others, which picks the transition
        // variant.
        this.scenceMov.SendMessage("startShowWin",i);
        // Stays true until popOver, which gates startPopPannel.
        GameConfig.isProgress=true;
    }
    public void doPopPannel()
    {
        this.clearCurrentPannel();
        this.okPopPannel();
    }
    /// <summary>
    /// 清除所有窗体，便于新窗体pop
    /// </summary>
    private void clearCurrentPannel()
    {
        ContainerMove.getInstance().clearBackItems();
        MainPopUpSys.instance.hideBack();
        if (this.currentPannel != null)
        {
            // Destroying the panel before okPopPannel keeps at most one window panel under the
            // parent.
            UnityEngine.Object.Destroy(this.currentPannel);
            this.currentPannel = null;
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// 初始化窗体层次关系完毕Action
    /// </summary>
    public void okPopPannel()
    {
        this.popState = 2;
        switch (this.winShow)
        {
            case winEnum.game:
                this.onLoadLevel();
                break;
            default:
                this.onPopUpWin();
                this.onWinInitOver();
                break;
        }
    }
    private void onLoadLevel()
    {
        this.scenceMov.SendMessage("onLoadLevel");
    }
    public void onGGPopUP()
    {
        // Re-runs the panel stage only while popState is 1 and ignores the call in any other
        // stage.
        if (this.popState == 1)
        {
            this.okPopPannel();
        }
    }
    public void popOver()
    {
        this.scenceMov.SetActive(false);
        // Clears the flag so startPopPannel accepts requests again.
        GameConfig.isProgress=false;

        if (this.winShow == winEnum.game)
        {
            this.transform.parent.BroadcastMessage("checkGuide");
        }
    }
    /// <summary>
    /// pop新窗体
    /// </summary>
    public void onPopUpWin()
    {
        this.popState = 3;
        if (this.winShow == winEnum.game)
        {
            // Entering the game window resets hearts to 3.
            CharactorDATA.heartNum = 3;
        }
       
        // The enum value indexes the prefab array, so pannelPres must follow enum order. For
        // example, shop (2) uses pannelPres[2], and reaching pianwei needs six entries.
        int popIndex = (int)this.winShow;
        GameObject pannelPre = this.pannelPres[popIndex];
        this.currentPannel = UnityEngine.Object.Instantiate(pannelPre) as GameObject;
        this.currentPannel.transform.parent = this.transform.parent;
    }
    /// <summary>
    /// 显示完毕后Action
    /// </summary>
    public void onWinInitOver()
    {
        this.scenceMov.SendMessage("startHideWin");
    }
    public void resetCamera()
    {
        this.camScript.reset();
    }
    private void changeBackSound()
    {
        string sound = string.Empty;
        switch (this.winShow)
        {
            case winEnum.game:
                {
                    // The track number is one-based, so scene index 0 plays SoundGame1.
                    sound = "SoundGame" + (ScenceData.instance.currentScenceIndex +1);
                }
                break;
            case winEnum.level:
                {
                    sound = "SoundMain";
                }
                break;
            case winEnum.pianwei:
                {
                    sound = "SoundMain";
                }
                break;
            default:
                break;
        }
        // The main, shop and piantou windows pass an empty name here.
        SoundManager.instance.changeBackSound(sound);
    }

}
