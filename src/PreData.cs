using UnityEngine;
using System.Collections;

/// <summary>
/// Prefabs loaded from Resources, each loaded once.
/// </summary>
public class PreData
{
    public static PreData instance = new PreData();
    private Hashtable prefabs = new Hashtable();

    public GameObject getPreByName(string path)
    {
        if (!prefabs.ContainsKey(path))
        {
            prefabs[path] = Resources.Load(path, typeof(GameObject));
        }
        return prefabs[path] as GameObject;
    }
}
