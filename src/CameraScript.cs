using UnityEngine;

public class CameraScript : MonoBehaviour
{
    private Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.position;
    }

    /// <summary>
    /// Puts the camera back where the scene started it.
    /// </summary>
    public void reset()
    {
        transform.position = startPosition;
    }
}
