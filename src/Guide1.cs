using UnityEngine;

/// <summary>
/// A tutorial picture.
/// </summary>
public class Guide1 : MonoBehaviour
{
    /// <summary>
    /// Shows ui/guide/idx at the camera.
    /// </summary>
    public void showFix(int idx, int ty)
    {
        Texture2D tt = IMGData.instance.getTexture("ui/guide/" + idx);
        (GetComponent("SpriteRenderer") as SpriteRenderer).sprite = Sprite.Create(tt, new Rect(0, 0, tt.width, tt.height), new Vector2(0.5f, 0.5f), 1);
        transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
    }
}
