using UnityEngine;

public class WindowMainSelect : MonoBehaviour
{
    private GameObject ShouYe;
    private GameObject showMain;

    private void Start()
    {
        ShouYe = transform.Find("ShouYe").gameObject;
        showMain = transform.Find("showMain").gameObject;
        // Keeps the camera's x with a fixed y of 600.
        transform.position = new Vector3(Camera.main.transform.position.x, 600, 0);
    }

    private void Update()
    {
        // GetKeyDown is true only on the frame Escape is pressed, so showExt is called once a press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MainPopUpSys.instance.showExt();
        }
    }


    public void showBtn()
    {

        showMain.SetActive(true);
    }
}
