// Stand-in for the iTween tweening library: Hash, MoveTo (a straight move to the given x, y, z
// over "time" seconds, frame by frame) and Stop (stops every tween).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private static ArrayList running = new ArrayList();
    private Vector3 from;
    private Vector3 to;
    private float time;
    private float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent("iTween") as iTween;
        Vector3 from = target.transform.position;
        tween.from = from;
        tween.to = new Vector3(value(args, "x", from.x), value(args, "y", from.y), value(args, "z", from.z));
        tween.time = value(args, "time", 1);
        running.Add(tween);
    }

    public static void Stop()
    {
        running.Clear();
    }

    private static float value(Hashtable args, string key, float defaultValue)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : defaultValue;
    }

    void Update()
    {
        if (!running.Contains(this))
        {
            Destroy(this);
            return;
        }
        elapsed += Time.deltaTime;
        // Progress is linear in time, and keys other than x, y, z and time are ignored; real
        // iTween eases MoveTo with easeOutExpo by default.
        float t = elapsed < time ? elapsed / time : 1;
        transform.position = from + (to - from) * t;
        if (t >= 1)
        {
            running.Remove(this);
        }
    }
}
