/*
 * Shows a "Ready" overlay with the current level number, placed at the camera over a dimmed
 * background. Update hides it on every frame in which GameConfig.gameStatu is not 2. onEnd hides
 * it, restores the buttons and sets the status to 1. A static instance, set in Start, gives other
 * code access to it.
 */
using UnityEngine;

public class WindowCount : MonoBehaviour
{
    public static WindowCount instance;
    private GameObject uiLable;
    private float currentTime;
    public bool isFirst=true;

    void Start()
    {
        // instance is only assigned once Start has run, so callers before then get no object from
        // it.
        instance = this;
        uiLable = TransformUtil.getChildByName(transform, "uiLable").gameObject;
        hideCount();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameConfig.gameStatu != 2)
        {
            hideCount();
        }
    }

    public void showCount(bool isShowSound)
    {
        MainPopUpSys.instance.showBack(200);
        transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
        currentTime = Time.time;
        showWord();
        if (isShowSound)
        {
            SoundEffctManager.instance.playEffectSoundDelay(1, 1);
        }
    }

    public void hideCount()
    {
        uiLable.SetActive(false);
        TransformUtil.getChildByName(transform, "level").gameObject.SetActive(false);
        TransformUtil.getChildByName(transform, "mov").gameObject.SetActive(false);
    }

    private void showWord()
    {
        uiLable.SetActive(true);
        TransformUtil.getChildByName(transform, "level").gameObject.SetActive(true);
        TransformUtil.getChildByName(transform, "mov").gameObject.SetActive(true);
        // The first showing plays the Ready animation from its start; later ones begin at
        // normalized time 0.5, halfway through.
        float time = isFirst ? 0 : 0.5f;
        if (isFirst)
        {
            isFirst = false;
        }
        Animator am = TransformUtil.getChildByName(transform, "mov").GetComponent("Animator") as Animator;
        am.Play("Ready", -1,time );
        am.speed = 1;
        TextLable text = uiLable.GetComponent("TextLable") as TextLable;
        text.initParam(TextLable.WORDTYPE.Ready, 32f, 1, 10000);
        text.text = ScenceData.instance.currentLevelIndex.ToString();
    }

    public void onEnd()
    {
        // The banner call is wrapped so that an exception from it does not stop the rest of onEnd
        // from running.
        try {
            Debug.Log ("start BannerAd");
            Adunion4Unity.Instance.showBannerAd(1);
        }catch(System.Exception){
            Debug.Log ("start BannerAd Error!");
        }
        hideCount();
        MainPopUpSys.instance.hideBack();
        (GameObject.Find("downContainer").GetComponent("HPShower") as HPShower).enableBtns(true);
        // Setting the status away from 2 also makes Update keep the overlay hidden.
        GameConfig.gameStatu = 1;
    }
}
