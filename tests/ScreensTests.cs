/*
 * Tests the screen flow that WindowManager drives: start-up with the config, panel switches and
 * their music, the intro and guides, the main-menu options, the gift button, level loading from
 * local files or a web folder, and the ending. Commands go through Run. Waits of 2 seconds let a
 * panel switch finish before the next click or switch.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests : GameTest
{
    [Fact]
    public void StartUpShowsMainWithTheConfig()
    {
        // Read during the constructor's frames, so only Log holds it.
        Assert.Contains("read level/config.xml", Log);
        Assert.True(Shown("windowMain(Clone)"));
        Assert.False(Shown("scenceMov"));
        Assert.False(GameConfig.isProgress);
        Assert.Equal(new[] { 100, 330, 600, 1200, 1800, 2500, 50, 200 }, GameConfig.goldArr);
    }

    [Fact]
    public void SwitchReplacesThePanelAndTheMusic()
    {
        PlayerPerfsData.setNewHandType(1);
        var main = GameObject.Find("windowMain(Clone)");
        Run("click btn1Start");
        // A destroyed object compares equal to null, so the old reference shows that the main
        // panel was removed.
        Assert.True(main == null);
        Assert.True(Shown("windowLevel(Clone)"));
        Assert.False(Shown("scenceMov"));
        Assert.Equal("SoundMain", Music());

        // Back to main: an empty name keeps the music.
        Run("key Escape");
        Assert.True(Shown("windowMain(Clone)"));
        Assert.Equal("SoundMain", Music());
    }

    [Fact]
    public void SwitchDuringATransitionIsIgnored()
    {
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.level);
        // Called at once, before the first switch finishes; after the wait only the level panel is
        // shown and the music is unchanged.
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.game);
        Run("wait 2");
        Assert.True(Shown("windowLevel(Clone)"));
        Assert.False(Shown("windowGame(Clone)"));
        Assert.Equal("SoundMain", Music());
    }

    [Fact]
    public void StartGoesToTheIntroUntilGuideOneWasShown()
    {
        Assert.Contains("sound: effect40", Run("click btn1Start"));
        // Without new-hand type 1 set, start opens the piantou intro instead of level select.
        Assert.True(Shown("piantou(Clone)"));

        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.main);
        PlayerPerfsData.setNewHandType(1);
        Run("wait 2", "click btn1Start");
        Assert.True(Shown("windowLevel(Clone)"));
    }

    [Fact]
    public void MainMenuOptionsShareRateAndMore()
    {
        Run("click btn3Option ");
        Assert.True(Shown("i"));
        Assert.False(Part<ButtonBase>("btn1Start").btnEnable);
        // While the option panel i is open, btn1Start is disabled and the backdrop's sorting order
        // is 99; closing the panel restores both.
        Assert.Equal(99, Backdrop());
        Run("click btnOK");
        Assert.False(Shown("i"));
        Assert.True(Part<ButtonBase>("btn1Start").btnEnable);
        Assert.Equal(0, Backdrop());

        string screenshot = GameConfig.GetDefaultFilePath() + GameConfig.SCREENSHOT_NAME;
        // Deleted first, so File.Exists below shows that this run's share captured a new file.
        File.Delete(screenshot);
        string output = Run("click btnShare", "click btnRate", "click btnMore");
        Assert.True(File.Exists(screenshot));
        Assert.Contains("share " + screenshot, output);
        Assert.Contains("link to gamescore", output);
        Assert.Contains("link to moregame", output);
        // Pressed again, share waits for its own capture instead of sharing the first one's file.
        Assert.True(Part<WindowMain>("windowMain(Clone)").onShare().MoveNext());
        // MoveNext runs onShare only up to its first yield, outside the frame loop, and the
        // earlier capture is already gone by then.
        Assert.False(File.Exists(screenshot));
    }

    [Fact]
    public void GiftButtonShowsOnlyWithAGift()
    {
        Assert.False(Shown("btnGift"));
        PaymentSDK.getInstance.setGift(true);
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.main);
        // After main is rebuilt with a gift set, the wait finishes the switch, and clicking
        // btnGift shows btnGetFreeKey1.
        Run("wait 2", "click btnGift");
        Assert.True(Shown("btnGift"));
        Assert.True(Shown("btnGetFreeKey1"));
    }

    [Fact]
    public void LevelSelectGoesBackOrStartsTheGame()
    {
        PlayerPerfsData.setNewHandType(1);
        Run("click btn1Start", "key Escape");
        Assert.True(Shown("windowMain(Clone)"));
        Run("click btn1Start", "click btnBack");
        Assert.True(Shown("windowMain(Clone)"));
        Run("click btn1Start", "click btnStart");
        Assert.True(Shown("windowGame(Clone)"));
    }

    [Fact]
    public void LevelLoadsOnceAndTheGuideShows()
    {
        PlayerPerfsData.setNewHandType(1);
        string output = Run("click btn1Start", "click btnStart");
        // The first visit reads level1.xml, whose data holds 3 items.
        Assert.Contains("read level/level1.xml", output);
        Assert.True(Shown("windowGame(Clone)"));
        Assert.False(Shown("scenceMov"));
        Assert.False(GameConfig.isProgress);
        Assert.Equal("SoundGame1", Music());
        LevelData data = ScenceData.instance.getLeveldata(1);
        Assert.Equal(3, data.itemList.Count);
        Assert.Equal("1", GuidePicture());

        // A second visit takes the cached data, and the new panel's guide window is the live one.
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.main);
        output = Run("wait 2", "click btn1Start", "click btnStart");
        Assert.DoesNotContain("level1.xml", output);
        Assert.Same(data, ScenceData.instance.getLeveldata(1));
        Assert.Same(GameObject.Find("windowGame(Clone)").GetComponent("WindowGuide"), WindowGuide.instance);
    }

    [Fact]
    public void WebConfigAndLevelAreFetchedAgainUntilThereAndCached()
    {
        string dir = Directory.CreateTempSubdirectory().FullName, resources = AppContext.BaseDirectory + "Resources/level/";
        // The rebuilt scene loads its config on the following frames, which read isweb and webURL
        // as they are set below.
        Scene.Build();
        GameConfig.isweb = true;
        GameConfig.webURL = new Uri(dir).AbsoluteUri + "/";
        Assert.Contains("load faild", Run("wait 2"));
        Assert.False(Shown("windowMain(Clone)"));
        File.Copy(resources + "config.xml", dir + "/config.xml");
        Run("wait 2");
        Assert.True(Shown("windowMain(Clone)"));
        Assert.Equal(2500, GameConfig.goldArr[5]);

        // The game panel asks for level1.xml from the same folder and fails until the file is
        // copied in; the next wait then opens the panel.
        Assert.Contains("fail Getting GetXML", Run("send WindowManager startPopPannel game"));
        File.Copy(resources + "level1.xml", dir + "/level1.xml");
        Run("wait 2");
        Assert.True(Shown("windowGame(Clone)"));
        Assert.Equal(3, ScenceData.instance.getLeveldata(1).itemList.Count);
    }

    [Fact]
    public void GuidesShowForLevelsOneToFourOneAtATime()
    {
        ToGame();
        foreach (int level in new[] { 2, 3 })
        {
            ScenceData.instance.currentLevelIndex = level;
            // Levels 2 and 3 each have a guide and set their new-hand type to 1; level 5 has none.
            Assert.True(WindowGuide.instance.checkGuide());
            Assert.Equal(1, PlayerPerfsData.getNewHandType(level));
        }
        ScenceData.instance.currentLevelIndex = 5;
        Assert.False(WindowGuide.instance.checkGuide());
        WindowGuide.instance.pauseShow();
        Run("wait 0.1");
        var guides = WindowGuide.instance.transform;
        // After pauseShow, exactly one guide1 copy is a child of the guide window, and it shows
        // picture 1.
        Assert.Equal(1, Enumerable.Range(0, guides.childCount).Count(i => guides.GetChild(i).name == "guide1(Clone)"));
        Assert.Equal("1", GuidePicture());
    }

    [Fact]
    public void LevelFourGivesItemZeroOnlyWhileSkillsAreLocked()
    {
        ToGame();
        ScenceData.instance.currentLevelIndex = 4;
        WindowGuide.instance.checkGuide();
        Assert.Equal(1, PlayerPerfsData.getItemNum(0));
        // The first check gives one of item 0, makes item 0 current and leaves getSkillLock false;
        // the second check then leaves the counts 5 and 3 that were set.
        Assert.Equal(0, PlayerPerfsData.getCurrentItemIndex());
        Assert.False(PlayerPerfsData.getSkillLock());

        PlayerPerfsData.setItemNum(0, 5);
        PlayerPerfsData.setCurrentItem(3);
        WindowGuide.instance.checkGuide();
        Assert.Equal(5, PlayerPerfsData.getItemNum(0));
        Assert.Equal(3, PlayerPerfsData.getCurrentItemIndex());
    }

    /// <summary>
    /// The picture is the texture's name, which Resources.Load takes from the file name without its
    /// extension.
    /// </summary>
    static string GuidePicture() => ((SpriteRenderer)Part<Guide1>("guide1(Clone)").GetComponent("SpriteRenderer")).sprite.texture.name;

    [Fact]
    public void EscapeOnMainShowsTheExitDialog()
    {
        // Escape on main, followed by the showBtn message, shows the exit dialog ext together with
        // showMain.
        Run("key Escape", "send windowMain(Clone) showBtn");
        Assert.True(Shown("ext"));
        Assert.True(Shown("showMain"));
    }

    [Fact]
    public void EndingBackgroundMovesWhenItsClipEnds()
    {
        Run("send WindowManager startPopPannel pianwei");
        Assert.Equal("SoundMain", Music());
        float y = GameObject.Find("1back").transform.position.y;
        // onFlyOK is sent at once without running any frames, and 1back's world y must end lower
        // than before.
        Run("send pianwei(Clone) onFlyOK");
        Assert.True(GameObject.Find("1back").transform.position.y < y);
    }
}
