/*
 * Main menu. Start tries a start ad and resets GameConfig.showUnlock and showUpdateStars to -1. It
 * then registers buttons for starting play, the "i" option panel, sharing, rating, more games and
 * the gift window. onOption opens the option panel over backdrop 99 with the menu buttons
 * disabled; WindowI's OK calls onHideII to undo that.
 */
using UnityEngine;
using System.Collections;

public class WindowMain : WindowBase
{
    private void Start()
    {
        try
        {
            Debug.Log("Show game start Banner");
            Adunion4Unity.Instance.showInterstitialAd("gamestart");
        }
        catch
        {
            Debug.Log("Show game start Banner - Error!");
        }

        GameConfig.showUnlock = -1;
        GameConfig.showUpdateStars = -1;
        initBtns();
    }

    private void initBtns()
    {
        addBtn("btn1Start", "onStartLevel");
        addBtn("btn3Option ", "onOption");
        addBtn("btnShare", "onShare");
        addBtn("btnRate", "onRate");
        addBtn("btnMore", "onShowMoreGames");
        addBtn("btnGift", "onShowGift");

        try
        {
            Debug.Log("Check the gift");
            // The gift button is activated only when a gift is reported; otherwise, or if the
            // check throws, it keeps its scene state.
            if (PaymentSDK.getInstance.haveGift()) { activeSingleBtn("btnGift", true); }
        }
        catch
        {
            Debug.Log("Check the gift - Error!");
        }
    }

    private void Update()
    {
    }

    public void onStartLevel()
    {
        // While new-hand type 1 is still 0, start goes to the piantou panel; otherwise it goes to
        // level select.
        if (PlayerPerfsData.getNewHandType(1) == 0)
        {
            WindowManager.WinManager.startPopPannel(WindowManager.winEnum.piantou);
        }
        else
        {
            WindowManager.WinManager.startPopPannel(WindowManager.winEnum.level);
        }
    }
    public void onOption()
    {
        enableBtns(false);
        MainPopUpSys.instance.showBack(99);
        Transform bg = TransformUtil.getChildByName(transform, "i");

        // Places the panel at the camera's x and y with z at 0 so it appears centred on screen.
        bg.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0f);
        bg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deletes the previous screenshot, then polls every 0.05 s until the new file exists, because the
    /// capture is written after this call returns. It waits indefinitely.
    /// </summary>
    public IEnumerator onShare()
    {
        System.IO.File.Delete(GameConfig.GetDefaultFilePath() + GameConfig.SCREENSHOT_NAME);
        Application.CaptureScreenshot(GameConfig.SCREENSHOT_NAME);

        while (!GameConfig.IsFileExist(GameConfig.SCREENSHOT_NAME))
        {
            yield return new WaitForSeconds(0.05f);
        }

        PaymentSDK.getInstance.startShare(
            "Egg Jump",
            string.Empty,
            GameConfig.GetDefaultFilePath() + GameConfig.SCREENSHOT_NAME);
    }
    public void onRate()
    {
        Adunion4Unity.Instance.linkTo("gamescore");
    }

    public void onShowMoreGames()
    {
        Adunion4Unity.Instance.linkTo("moregame");
    }

    public void onShowGift()
    {
        GiftUI.instance.openGiftWin();
    }

    public void onHideII()
    {
        // Reverses onOption: hides the panel and backdrop, then re-enables the buttons.
        Transform bg = TransformUtil.getChildByName(transform, "i");
        bg.gameObject.SetActive(false);
        MainPopUpSys.instance.hideBack();
        enableBtns(true);
    }
}
