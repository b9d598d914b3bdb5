/*
 * Tests the Android and iOS payment, ad, Java and Tapjoy bridges by sending messages to the
 * PlatFormConfig and IOSProvider objects through Run. Each test then checks what the bridges print
 * and the diamond and Tapjoy counts left in PlayerPerfsData, starting from the scene and the two
 * frames that GameTest's constructor runs.
 */
using UnityEngine;
using Xunit;

public class BridgeTests : GameTest
{
    [Fact]
    public void AndroidInitPayAndJavaCalls()
    {
        var android = Part<mp.demo.AndroidProvider>("PlatFormConfig");
        Assert.Contains("currentActivity.initPay()", Run("send PlatFormConfig callInit"));
        Assert.True(Shown("ico1"));

        Run("click btnOK");
        Assert.Contains("startPay(2)", Run("send PlatFormConfig callAction 2"));
        Assert.True(Shown("ico1"));
        // Diamonds stay at 0 after the pay request, and only the payOK reply for 10002 adds them,
        // giving 330, the same value as goldArr[1] in the config.
        Assert.Equal(0, PlayerPerfsData.getDiamon());
        Run("send PlatFormConfig payOK 10002");
        Assert.Equal(330, PlayerPerfsData.getDiamon());

        // Called directly rather than through Run, so what it prints appears only in Log, which is
        // why the last assertion reads Log.
        android.callJavaStr("share", "text");
        string output = Run("send PlatFormConfig showJavaMsg hi", "send PlatFormConfig callJavaStr moreGame");
        Assert.Contains("showJavaMsg(hi)", output);
        Assert.Contains("moreGame()", output);
        Assert.Contains("share(text)", Log);
    }

    [Fact]
    public void AndroidTapjoyPoints()
    {
        PlayerPerfsData.setTapjoyTotalDiamonSpend(7);
        Run("send PlatFormConfig HandleGetTapPointsSucceeded 50", "send PlatFormConfig HandleTapPointsEarned 5");
        Assert.Equal(55, PlayerPerfsData.getTapjoyTotalDiamon());
        Run("send PlatFormConfig HandleSpendTapPointsSucceeded 40");
        // The spend reply sets the total to the reported 40 instead of subtracting it from 55, and
        // it clears the pending spend of 7.
        Assert.Equal(40, PlayerPerfsData.getTapjoyTotalDiamon());
        Assert.Equal(0, PlayerPerfsData.getTapjoyTotalDiamonSpend());
    }

    [Fact]
    public void IosPayAdsAndVideo()
    {
        // Printed while the constructor ran the first frames, so only Log holds it.
        Assert.Contains("iOS device: initTapjoy()", Log);
        Assert.Contains("testPay(10003)", Run("send IOSProvider callAction 3"));
        Assert.True(Shown("ico1"));
        Assert.Equal(0, PlayerPerfsData.getDiamon());
        Run("send IOSProvider testResault 10003");
        Assert.Equal(600, PlayerPerfsData.getDiamon());
        Run("send IOSProvider showVideoEnd 0");
        Assert.Equal(600, PlayerPerfsData.getDiamon());
        Run("send IOSProvider showVideoEnd 1");
        Assert.Equal(700, PlayerPerfsData.getDiamon());

        var ios = Part<IOSProvider>("IOSProvider");
        Assert.Contains("GetFullScreenAd()", Run("send IOSProvider onGetFullScreenAd"));
        Assert.Equal(1, ios.isFullScreenAdReadyIndex);
        Run("send IOSProvider GetFullScreenAdResault 0");
        Assert.Equal(0, ios.isFullScreenAdReadyIndex);
        Assert.DoesNotContain("Error", Run("send IOSProvider ShowFullScreenAdEnd"));
    }

    [Fact]
    public void IosTapjoySpendsWhatIsLeftElseAsksForPoints()
    {
        PlayerPerfsData.setTapjoyTotalDiamonSpend(9);
        // With 9 points waiting to be spent, initTapjoyEnd 2 asks to spend them. Once the spend is
        // back to 0, the same reply asks for the balance instead, and 1 asks for neither.
        Assert.Contains("SpendTapPoints(9)", Run("send IOSProvider initTapjoyEnd 2"));
        Run("send IOSProvider HandleSpendTapPointsSucceeded 31");
        Assert.Equal(31, PlayerPerfsData.getTapjoyTotalDiamon());
        Assert.Equal(0, PlayerPerfsData.getTapjoyTotalDiamonSpend());
        Assert.Contains("GetTapPoints()", Run("send IOSProvider initTapjoyEnd 2"));
        Assert.DoesNotContain("TapPoints", Run("send IOSProvider initTapjoyEnd 1"));

        Run("send IOSProvider HandleGetTapPointsSucceeded 40", "send IOSProvider HandleTapPointsEarned 2");
        Assert.Equal(42, PlayerPerfsData.getTapjoyTotalDiamon());
    }
}
