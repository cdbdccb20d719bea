// Stand-in for the iTween library: each tween is a component on its target that starts with the
// target's first active frame and runs as a coroutine; easing is linear.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    IEnumerator tween;

    void Start()
    {
        StartCoroutine(tween);
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void Stop(GameObject target)
    {
        iTween t;
        while ((t = target.GetComponent<iTween>()) != null)
        {
            DestroyImmediate(t);
        }
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween t = target.AddComponent<iTween>();
        t.tween = t.Shake(amount, time);
    }

    /// <summary>Sends the value to onupdate on onupdatetarget each frame for time seconds, ending on to.</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween t = target.AddComponent<iTween>();
        t.tween = t.Value(System.Convert.ToSingle(args["from"]), System.Convert.ToSingle(args["to"]), System.Convert.ToSingle(args["time"]),
            (GameObject)args["onupdatetarget"] ?? target, (string)args["onupdate"]);
    }

    IEnumerator Value(float from, float to, float time, GameObject receiver, string method)
    {
        for (float start = Time.time; Time.time - start < time; )
        {
            receiver.SendMessage(method, from + (to - from) * (Time.time - start) / time);
            yield return null;
        }
        receiver.SendMessage(method, to);
        Destroy(this);
    }

    IEnumerator Shake(Vector3 amount, float time)
    {
        Vector3 origin = transform.position;
        for (float end = Time.time + time, side = 1; Time.time < end; side = -side)
        {
            transform.position = origin + amount * side;
            yield return null;
        }
        transform.position = origin;
        Destroy(this);
    }
}
