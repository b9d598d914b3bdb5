using UnityEngine;

/// <summary>
/// The dimmed backdrop drawn behind popups, and the exit dialog.
/// </summary>
public class MainPopUpSys : MonoBehaviour
{
    public static MainPopUpSys instance;
    private GameObject back;
    private GameObject ext;

    void Awake()
    {
        instance = this;
        back = transform.Find("back").gameObject;
        ext = transform.Find("ext").gameObject;
    }

    /// <summary>
    /// Shows the backdrop at the given drawing depth, just behind the popup that asks for it.
    /// </summary>
    public void showBack(int depth)
    {
        (back.GetComponent("SpriteRenderer") as SpriteRenderer).sortingOrder = depth;
        back.SetActive(true);
    }

    public void hideBack()
    {
        back.SetActive(false);
    }

    public void showExt()
    {
        ext.SetActive(true);
    }

    public void hideExt()
    {
        ext.SetActive(false);
    }
}
