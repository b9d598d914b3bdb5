/*
 * Tests the countdown, the win, fail and pause panels, and app pause, by setting
 * GameConfig.gameStatu directly after ToGame and advancing frames with wait commands. In these
 * runs status 4 opens pannelWin, 3 opens pannelFail, and a finished countdown moves status 2 to 1.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void CountdownEndsInPlay()
    {
        ToGame();
        GameConfig.gameStatu = 2;
        WindowCount.instance.showCount(true);
        Assert.Contains("sound: effect1", Run("wait 1.5"));
        Assert.Equal("1", Text("uiLable"));
        Assert.True(Shown("mov"));
        Assert.False(Part<ButtonSkill>("btnSkill").btnEnable);

        // Within 3.1 s of showCount (1.5 + 1.6), the label is gone, the skill button is enabled
        // and the status is 1.
        Assert.Contains("ad: banner 1", Run("wait 1.6"));
        Assert.False(Shown("uiLable"));
        Assert.Equal(0, Backdrop());
        Assert.True(Part<ButtonSkill>("btnSkill").btnEnable);
        Assert.Equal(1, GameConfig.gameStatu);
    }

    [Fact]
    public void CountdownStaysHiddenOutsideReadyAndLaterOnesStartHalfway()
    {
        ToGame();
        GameConfig.gameStatu = 2;
        WindowCount.instance.showCount(false);
        Run("wait 1.6");
        Assert.Equal(2, GameConfig.gameStatu);
        Run("wait 1.5");
        Assert.Equal(1, GameConfig.gameStatu);

        GameConfig.gameStatu = 2;
        WindowCount.instance.showCount(false);
        // A later showCount(false) finishes within 1.6 s, while the first one needed more than 1.6
        // s and at most 3.1 s.
        Run("wait 1.6");
        Assert.Equal(1, GameConfig.gameStatu);

        WindowCount.instance.showCount(false);
        Run("wait 0.1");
        Assert.False(Shown("uiLable"));
    }

    [Fact]
    public void WinFailAndPausePanelsOpenOnce()
    {
        ToGame();
        GameConfig.gameStatu = 4;
        // Single proves the interstitial is printed once over a second of frames, even though the
        // status stays at 4 the whole time.
        Assert.Single(Regex.Matches(Run("wait 1"), "interstitial gamegift"));
        Assert.True(Shown("pannelWin"));
        Assert.False(ContainerMove.getInstance().isRend);

        GameConfig.gameStatu = 3;
        Assert.Single(Regex.Matches(Run("wait 1"), "interstitial gamegift"));
        Assert.True(Shown("pannelFail"));

        GameConfig.gameStatu = 2;
        GameConfig.isShowPause = true;
        Assert.Single(Regex.Matches(Run("wait 1"), "interstitial gamepause"));
        Assert.True(Shown("pannelPause"));
        Assert.False(GameConfig.isShowPause);
    }

    [Fact]
    public void AppPausePausesOnlyDuringPlay()
    {
        ToGame();
        Run("pause");
        Assert.False(Shown("pannelPause"));
        Assert.Equal(0, GameConfig.gameStatu);

        GameConfig.gameStatu = 1;
        Run("pause");
        Assert.Equal(2, GameConfig.gameStatu);
        Assert.True(Shown("pannelPause"));
        Assert.False(Shown("uiLable"));
    }
}
