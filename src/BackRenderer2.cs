using UnityEngine;

/// <summary>
/// The ending's background; it scrolls down once onstartMove is called.
/// </summary>
public class BackRenderer2 : MonoBehaviour
{
    private bool isMove;
    private float speed = 100;

    public void onstartMove()
    {
        isMove = true;
    }

    void Update()
    {
        if (isMove)
        {
            Vector3 ps = transform.localPosition;
            transform.localPosition = new Vector3(ps.x, ps.y - speed * Time.deltaTime, ps.z);
        }
    }
}
