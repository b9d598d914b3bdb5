/*
 * Plays an opening transition in which a background child grows from zero to scale 3.5 while
 * spinning, shows a logo part way, then waits until told to shrink it away again. startShowWin
 * arms the grow state and Update advances it each frame. When the target scale is reached, the
 * window manager resets the camera and pops a panel. The startHideWin coroutine later switches to
 * the shrink state, whose end hides the company child and calls popOver. Separately, onStartMain
 * enables WindowLoadConfig once to begin loading XML.
 */
using UnityEngine;
using System.Collections;

public class ScenceChange : MonoBehaviour
{
    private Transform back;
    private Transform logo;
    private Transform company;
    private float currentScale;
    private bool isStart;
    private float scaleEnd = 3.5f;
    private float speed = 10;
    private int showIndex = 1;//-1 是 0 展示,1等待，2 补间隐藏

    // Use this for initialization
    void Start()
    {
        back = transform.FindChild("Scence");
        logo = transform.FindChild("logo");
        company = transform.FindChild("company");
        transform.position = new Vector3(300, GameConfig.screenHeight / 2f, 0);
        // 3.5 / 0.5 gives 7 scale units per second, so a full grow or shrink takes about half a
        // second; startShowWin later replaces this rate.
        speed = scaleEnd / 0.5f;
        currentScale = back.transform.localScale.x;
        (company.GetComponent("Animator") as Animator).Play("company", -1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // A showIndex of -1 matches no case, so nothing animates after the hide has finished.
        switch (showIndex)
        {
            case 0:
                showMov();
                break;
            case 1://不处理
                break;
            case 2:
                hideMov();
                break;
        }
    }

    public void onStartMain()
    {
        // isStart keeps repeated calls from starting the XML load again.
        if (isStart == false)
        {
            isStart = true;
            WindowLoadConfig config = GetComponent("WindowLoadConfig") as WindowLoadConfig;
            config.enabled = true;
            config.startLoadXMl();
        }
    }
    private void showMov()
    {
        if (currentScale < scaleEnd)
        {
            // With speed 5 at 60 fps this adds about 0.083 per frame; nothing clamps it, so the
            // last frame can leave the scale slightly above 3.5.
            currentScale += speed * Time.deltaTime;
            back.transform.localScale = new Vector3(currentScale, currentScale, 1);
            // Spins 360 degrees per second around z.
            back.localEulerAngles = new Vector3(back.localEulerAngles.x, back.localEulerAngles.y, back.localEulerAngles.z + 360 * Time.deltaTime);
            // The logo appears once the scale passes 3.5 / 3, about 1.17.
            if (currentScale >= scaleEnd / 3)
            {
                if (logo.gameObject.activeSelf == false)
                {
                    logo.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            showEnd();
        }
    }

    private void showEnd()
    {
        WindowManager.WinManager.resetCamera();
        resetPosition();
        // State 1 idles, so the finished panel stays still until startHideWin runs.
        showIndex = 1;
        WindowManager.WinManager.doPopPannel();
    }

    public IEnumerator startHideWin()
    {
        // The state change waits until the current frame has ended, so shrinking starts on a later
        // Update.
        yield return new WaitForEndOfFrame();
        speed = scaleEnd / 0.5f;
        showIndex = 2;
    }

    private void hideMov()
    {
        if (currentScale > 0)
        {
            currentScale -= speed * Time.deltaTime;
            // Clamping to zero keeps the scale from going negative; the next frame then sees zero
            // and calls hideEnd.
            if (currentScale < 0)
            {
                currentScale = 0;
            }
            back.transform.localScale = new Vector3(currentScale, currentScale, 1);
            back.localEulerAngles = new Vector3(back.localEulerAngles.x, back.localEulerAngles.y, back.localEulerAngles.z-360 * Time.deltaTime);
            if (currentScale <=  scaleEnd/ 3)
            {
                if (logo.gameObject.activeSelf == true)
                {
                    logo.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            hideEnd();
        }
    }

    private void hideEnd()
    {
        if (company.gameObject.activeSelf == true)
        {
            company.gameObject.SetActive(false);
        }
        showIndex = -1;
        WindowManager.WinManager.popOver();
    }

    public void startShowWin()
    {
        resetPosition();
        showIndex = 0;
        currentScale = 0;
        // 3.5 / 0.7 gives 5 units per second, so growing from zero takes about 0.7 seconds.
        speed = scaleEnd / 0.7f;
        // Hiding the logo lets showMov reveal it again at a third of the scale.
        logo.gameObject.SetActive(false);
        back.transform.localScale = new Vector3(currentScale, currentScale, 1);
    }

    private void resetPosition()
    {
        transform.position = new Vector3(GameConfig.screenWidth / 2f, Camera.main.transform.position.y, 0);
    }
}
