// Stand-in for the iTween tweening library: nothing is animated. Each tween applies its end value at
// once (alpha of the renderer's material colour, scale, position) and then sends its oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear,
        easeOutBack
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void FadeTo(GameObject target, float alpha, float time)
    {
        FadeTo(target, Hash("alpha", alpha, "time", time));
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        Renderer renderer = target.renderer;
        if (renderer != null)
        {
            Color c = renderer.material.color;
            c.a = Convert.ToSingle(args["alpha"]);
            renderer.material.color = c;
        }
        Complete(target, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = (Vector3)args["scale"];
        Complete(target, args);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (Equals(args["islocal"], true)) target.transform.localPosition = (Vector3)args["position"];
        else target.transform.position = (Vector3)args["position"];
        Complete(target, args);
    }

    /// <summary>Nothing runs, so nothing is left to stop.</summary>
    public static void Stop(GameObject target)
    {
    }

    private static void Complete(GameObject target, Hashtable args)
    {
        if (args["oncomplete"] != null)
        {
            ((GameObject)args["oncompletetarget"] ?? target).SendMessage((string)args["oncomplete"]);
        }
    }
}
