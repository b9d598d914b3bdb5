using UnityEngine;
using System.Collections;

/// <summary>
/// Textures loaded from Resources, each loaded once.
/// </summary>
public class IMGData
{
    public static IMGData instance = new IMGData();
    private Hashtable textures = new Hashtable();

    public Texture2D getTexture(string path)
    {
        if (!textures.ContainsKey(path))
        {
            textures[path] = Resources.Load(path, typeof(Texture2D));
        }
        return textures[path] as Texture2D;
    }
}
