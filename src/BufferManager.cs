using UnityEngine;
using System.Collections;

/// <summary>
/// Pool of objects kept for reuse within one screen.
/// </summary>
public class BufferManager
{
    public static BufferManager manager = new BufferManager();
    private ArrayList buffer = new ArrayList();

    public void clearBuffer()
    {
        foreach (GameObject obj in buffer)
        {
            Object.Destroy(obj);
        }
        buffer.Clear();
    }
}
