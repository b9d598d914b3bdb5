using UnityEngine;

public class TransformUtil
{
    /// <summary>
    /// Depth-first over all descendants, inactive ones too. Null when none has the name.
    /// </summary>
    public static Transform getChildByName(Transform parent, string childName)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == childName)
            {
                return child;
            }
            Transform found = getChildByName(child, childName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
