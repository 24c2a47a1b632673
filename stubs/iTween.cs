// Stand-in for the iTween animation plug-in: a small working replacement with only the tweens and
// hash keys the game's scripts use. Each tween is an iTween component on the tweened object that
// runs in its Update, sends "oncomplete" at the end and removes itself.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine, easeInQuart, spring }

    // Running tweens, so a new one can replace the one of the same kind on the same object.
    static readonly List<iTween> running = new List<iTween>();

    string kind;
    bool relative;
    Hashtable args;
    float time;
    EaseType easeType;
    float elapsed;
    bool started;
    bool orientToPath;
    Vector3 from;
    Vector3 to;
    Quaternion fromRotation;
    Quaternion toRotation;
    float fromValue;
    float toValue;

    /// <summary>Builds the argument table from name, value pairs; names are read case-insensitively.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves to "position"; with "orienttopath" the object faces the way it travels.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "move");
    }

    /// <summary>Moves by "x" along the object's own x axis.</summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, "move").relative = true;
    }

    /// <summary>Turns to "rotation", given as euler angles.</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "rotate");
    }

    /// <summary>Scales (local scale) to "scale".</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "scale");
    }

    /// <summary>Runs from "from" to "to", sending each value as "onupdate" to "onupdatetarget".</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "value");
    }

    static iTween Launch(GameObject target, Hashtable args, string kind)
    {
        running.RemoveAll(tween => !tween);
        foreach (iTween tween in running.ToArray())
        {
            if (tween.gameObject == target && tween.kind == kind)
            {
                tween.enabled = false;
                running.Remove(tween);
                Destroy(tween);
            }
        }

        iTween added = target.AddComponent<iTween>();
        added.kind = kind;
        added.args = args;
        added.time = added.GetFloat("time", 1f);
        added.easeType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        running.Add(added);
        return added;
    }

    void Update()
    {
        if (!started)
        {
            started = true;
            Begin();
        }

        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        Apply(Evaluate(easeType, t));
        if (t < 1f)
            return;

        running.Remove(this);
        Destroy(this);
        if (args.Contains("oncomplete"))
        {
            GameObject completeTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            completeTarget.SendMessage((string)args["oncomplete"]);
        }
    }

    // Start values are taken when the tween first runs.
    void Begin()
    {
        switch (kind)
        {
            case "move":
                from = transform.position;
                if (relative)
                    to = from + transform.TransformDirection(new Vector3(GetFloat("x", 0f), 0f, 0f));
                else
                    to = (Vector3)args["position"];
                orientToPath = args.Contains("orienttopath") && (bool)args["orienttopath"] && (to - from).magnitude > 0f;
                break;
            case "rotate":
                fromRotation = transform.rotation;
                toRotation = Quaternion.Euler((Vector3)args["rotation"]);
                break;
            case "scale":
                from = transform.localScale;
                to = (Vector3)args["scale"];
                break;
            case "value":
                fromValue = GetFloat("from", 0f);
                toValue = GetFloat("to", 0f);
                break;
        }
    }

    void Apply(float t)
    {
        switch (kind)
        {
            case "move":
                transform.position = from + (to - from) * t;
                if (orientToPath)
                    transform.rotation = Quaternion.LookRotation(to - from);
                break;
            case "rotate":
                transform.rotation = Quaternion.Slerp(fromRotation, toRotation, t);
                break;
            case "scale":
                transform.localScale = from + (to - from) * t;
                break;
            case "value":
                GameObject updateTarget = args.Contains("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
                updateTarget.SendMessage((string)args["onupdate"], fromValue + (toValue - fromValue) * t);
                break;
        }
    }

    float GetFloat(string key, float fallback)
    {
        return args.Contains(key) ? System.Convert.ToSingle(args[key]) : fallback;
    }

    static float Evaluate(EaseType easeType, float t)
    {
        switch (easeType)
        {
            case EaseType.easeInOutSine:
                return (1f - Mathf.Cos(Mathf.PI * t)) / 2f;
            case EaseType.easeInQuart:
                return t * t * t * t;
            case EaseType.spring:
                // Overshoots past the end, swings back and settles exactly on it at t = 1.
                return 1f - Mathf.Cos(2.5f * Mathf.PI * t) * Mathf.Pow(1f - t, 3f);
            default:
                return t;
        }
    }
}
