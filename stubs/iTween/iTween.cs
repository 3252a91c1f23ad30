// Stand-in for the iTween plug-in (not to be had here), written from this project's callers: each
// tween is a component on its object that changes it over game time, frame by frame, with linear
// easing, and at each end sends oncomplete by name to oncompletetarget (its own object by default).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    float elapsed;
    bool running, reverse, stopped, local;
    Vector3 from, to;
    Vector3[] path;
    Dictionary<SpriteRenderer, float> alphas;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable table = new Hashtable();
        // An odd last argument is dropped in this stub, while iTween's Hash logs an error and
        // returns null.
        for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.End();
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Number(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    void End()
    {
        stopped = true;
        Destroy(this);
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0f), time = Number("time", 1f);
        if (elapsed < delay) return;
        if (!running) Begin();
        float t = time <= 0f ? 1f : (elapsed - delay) / time;
        if (t < 1f) { Apply(reverse ? 1f - t : t); return; }
        Apply(reverse ? 0f : 1f);
        LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        if (loop == LoopType.none) End();
        else
        {
            elapsed = 0f;
            if (loop == LoopType.pingPong) reverse = !reverse;
            else Apply(0f);
        }
        string message = args["oncomplete"] as string;
        if (message != null)
        {
            GameObject receiver = args["oncompletetarget"] as GameObject;
            (receiver ?? gameObject).SendMessage(message, args["oncompleteparams"]);
        }
    }

    // Captures the start values; a newer tween of the same kind on the object ends the older one.
    void Begin()
    {
        running = true;
        foreach (iTween other in gameObject.GetComponents<iTween>())
            if (other != this && other.running && other.kind == kind) other.End();
        local = args.ContainsKey("islocal") && (bool)args["islocal"];
        switch (kind)
        {
            case "move":
                from = local ? transform.localPosition : transform.position;
                if (args.ContainsKey("path"))
                {
                    List<Vector3> points = new List<Vector3> { from };
                    points.AddRange((Vector3[])args["path"]);
                    path = points.ToArray();
                }
                else
                {
                    Transform goal = args["position"] as Transform;
                    to = goal == null ? (Vector3)args["position"] : local ? goal.localPosition : goal.position;
                }
                break;
            case "scale": from = transform.localScale; to = (Vector3)args["scale"]; break;
            case "rotate": from = (local ? transform.localRotation : transform.rotation).eulerAngles; to = (Vector3)args["rotation"]; break;
            case "shake": from = local ? transform.localPosition : transform.position; to = (Vector3)args["amount"]; break;
            case "fade":
                alphas = new Dictionary<SpriteRenderer, float>();
                Collect(transform);
                break;
        }
    }

    void Collect(Transform node)
    {
        SpriteRenderer sr = node.GetComponent<SpriteRenderer>();
        if (sr != null) alphas[sr] = sr.color.a;
        foreach (Transform child in node) Collect(child);
    }

    void Apply(float t)
    {
        switch (kind)
        {
            case "move": Place(path == null ? Vector3.Lerp(from, to, t) : AlongPath(t)); break;
            case "scale": transform.localScale = Vector3.Lerp(from, to, t); break;
            case "rotate":
                Quaternion turn = Quaternion.Euler(from + (to - from) * t);
                if (local) transform.localRotation = turn; else transform.rotation = turn;
                break;
            case "shake":
                float fade = 1f - t;
                Place(t >= 1f ? from : from + new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * fade);
                break;
            case "fade":
                foreach (KeyValuePair<SpriteRenderer, float> pair in alphas)
                {
                    if (pair.Key == null) continue;
                    Color c = pair.Key.color;
                    c.a = pair.Value + (Number("alpha", 0f) - pair.Value) * t;
                    pair.Key.color = c;
                }
                break;
        }
    }

    void Place(Vector3 p)
    {
        if (local) transform.localPosition = p; else transform.position = p;
    }

    // A point at the fraction t of the path's length, along straight segments between its nodes.
    Vector3 AlongPath(float t)
    {
        float total = 0f;
        for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
        float left = t * total;
        for (int i = 1; i < path.Length; i++)
        {
            float segment = Vector3.Distance(path[i - 1], path[i]);
            if (left <= segment && segment > 0f) return Vector3.Lerp(path[i - 1], path[i], left / segment);
            left -= segment;
        }
        return path[path.Length - 1];
    }
}
