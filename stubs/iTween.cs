// Stand-in for the iTween tweening library: nothing is drawn, so a tween only has to leave its
// object where the real one would leave it.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutBack, easeInBack }
    public enum LoopType { pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Puts the object at "position" once "delay" and "time" have passed; the game's
    /// only move is in local space ("islocal").</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        float delay = (float)(args["delay"] ?? 0f) + (float)(args["time"] ?? 1f);
        Time.At(delay, target, null, () => target.transform.localPosition = (Vector3)args["position"]);
    }

    // Scales up from "scale" back to the object's own scale, where it ends: nothing to keep.
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
    }

    // Fades the colour: looks only, nothing to keep.
    public static void ColorTo(GameObject target, Hashtable args)
    {
    }
}
