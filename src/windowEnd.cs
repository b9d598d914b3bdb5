/*
 * Checks the global GameConfig.gameStatu every frame and opens the matching panel once. Status 4
 * opens the win panel, 3 the fail panel, and 2 with isShowPause set opens the pause panel. Each
 * branch stops rendering through ContainerMove and tries an interstitial ad, logging instead of
 * failing if the ad call throws. Start finds the three panels and starts rendering.
 */
using UnityEngine;

public class WindowEnd : MonoBehaviour
{
    private GameObject pannelFail;

    private GameObject pannelWin;

    private GameObject pannelPause;
    private void Start()
    {
        pannelFail = transform.Find("pannelFail").gameObject;
        pannelWin = transform.Find("pannelWin").gameObject;

        pannelPause = transform.Find("pannelPause").gameObject;

        ContainerMove.getInstance().startRend();
    }

    void OnApplicationPause()
    {
        // Moves status 1 to 2 and shows the pause panel directly, without stopRend. The Update
        // pause branch does not run afterwards unless isShowPause is set.
        if (GameConfig.gameStatu == 1)
        {
            GameConfig.gameStatu = 2;
            WindowCount.instance.hideCount();
            pannelPause.SetActive(true);
            pannelPause.SendMessage("showPannel");
        }
    }
    private void Update()
    {
        // The activeSelf check makes the branch run once, because later frames see the panel
        // already active.
        if (GameConfig.gameStatu == 4 && pannelWin.activeSelf == false)
        {
            try
            {
                Adunion4Unity.Instance.closeBannerAd();
                Adunion4Unity.Instance.showInterstitialAd("gamegift");
            }
            catch
            {
                Debug.Log("Show game gift ad - Error!");
            }
            ContainerMove.getInstance().stopRend();
            pannelWin.SetActive(true);
        }

        if (GameConfig.gameStatu == 3 && pannelFail.activeSelf == false)
        {
            try
            {
                Adunion4Unity.Instance.closeBannerAd();
                Adunion4Unity.Instance.showInterstitialAd("gamegift");
            }
            catch
            {
                Debug.Log("Show game gift ad - Error!");
            }

            ContainerMove.getInstance().stopRend();
            pannelFail.SetActive(true);
        }



        if (GameConfig.gameStatu == 2 && GameConfig.isShowPause == true &&pannelPause.activeSelf == false)
        {
            try
            {
                Adunion4Unity.Instance.showInterstitialAd("gamepause");
            }
            catch
            {
                Debug.Log("Show game pause ad - Error!");
            }
            // Cleared here, so the pause branch needs isShowPause set again before it can run a
            // second time.
            GameConfig.isShowPause = false;
            ContainerMove.getInstance().stopRend();
            // With debugType 1, rendering stops but the pause panel stays hidden.
            if (GameConfig.debugType != 1)
            {
                pannelPause.SetActive(true);
                pannelPause.SendMessage("showPannel");
            }
        }
    }
}
