using UnityEngine;

public class WindowLevel : WindowBase
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onBack();
        }
    }

    public void onBack()
    {
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.main);
    }

    /// <summary>
    /// Halts child actions and disables this window's buttons before showing backdrop 100 and the
    /// game panel.
    /// </summary>
    public void onshowShop()
    {
        BroadcastMessage("stopActoin");
        enableBtns(false);
        MainPopUpSys.instance.showBack(100);
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.game);
    }
}
