// iTween stand-in (tween kit), written from the scripts' calls: MoveTo, ScaleTo, ScaleFrom and
// ValueTo animate their object, or send their value, frame by frame on scaled time with the named
// ease after their delay, and land exactly on the end value.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only these seven of iTween's ease types exist in this stub, while iTween has many more, such
    /// as easeOutExpo.
    /// </summary>
    public enum EaseType { linear, spring, easeInOutSine, easeInElastic, easeOutElastic, easeInOutElastic, easeOutBounce }

    const int Move = 0, Scale = 1, Value = 2;
    int kind;
    Hashtable args;
    float delay, duration, elapsed;
    bool running, done;
    Vector3 from3, to3;
    float fromValue, toValue;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Move);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Scale);
    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, Value);

    /// <summary>Starts at the given scale and returns to the one the object had.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 had = target.transform.localScale;
        target.transform.localScale = Axes(args, had);
        iTween tween = Launch(target, args, Scale, false);
        tween.to3 = had;
        tween.Ready();
    }

    static iTween Launch(GameObject target, Hashtable args, int kind, bool ready = true)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0);
        tween.duration = Number(args, "time", 1);
        tween.to3 = new Vector3(float.NaN, 0, 0);
        if (ready) tween.Ready();
        return tween;
    }

    void Ready()
    {
        if (delay <= 0) Begin();
        if (running && duration <= 0) Finish();
    }

    static float Number(Hashtable args, string key, float fallback) =>
        args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;

    static Vector3 Axes(Hashtable args, Vector3 current) =>
        new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));

    bool Local => args.ContainsKey("islocal") && (bool)args["islocal"];

    Vector3 Current
    {
        get => kind == Scale ? transform.localScale : Local ? transform.localPosition : transform.position;
        set { if (kind == Scale) transform.localScale = value; else if (Local) transform.localPosition = value; else transform.position = value; }
    }

    // A tween that starts replaces one of the same kind that runs on its object; value tweens
    // replace only one that drives the same onupdate handler.
    void Begin()
    {
        foreach (Component c in gameObject.components.ToArray())
            if (c is iTween other && other != this && other.kind == kind && other.running && !other.done
                && (kind != Value || Equals(other.args["onupdate"], args["onupdate"])))
            {
                other.done = true;
                Destroy(other);
            }
        running = true;
        if (kind == Value)
        {
            fromValue = Number(args, "from", 0);
            toValue = Number(args, "to", 0);
        }
        else
        {
            from3 = Current;
            if (float.IsNaN(to3.x)) to3 = Axes(args, from3);
        }
    }

    void Update()
    {
        if (done) return;
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay > 0) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        if (duration <= 0 || elapsed >= duration) { Finish(); return; }
        Apply(Ease(elapsed / duration));
    }

    void Apply(float e)
    {
        // The onupdate message always goes to the tweened object here, unlike iTween, which sends
        // it to the object given as onupdatetarget, a key this stub ignores.
        if (kind == Value) Send("onupdate", fromValue + (toValue - fromValue) * e, SendMessageOptions.RequireReceiver, gameObject);
        else Current = from3 + (to3 - from3) * e;
    }

    void Finish()
    {
        done = true;
        if (kind == Value) Send("onupdate", toValue, SendMessageOptions.RequireReceiver, gameObject);
        else Current = to3;
        Send("oncomplete", null, SendMessageOptions.DontRequireReceiver,
            args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject);
        Destroy(this);
    }

    void Send(string key, object value, SendMessageOptions options, GameObject target)
    {
        if (args[key] is string method) target.SendMessage(method, value, options);
    }

    float Ease(float p)
    {
        const float c4 = 2 * Mathf.PI / 3, c5 = 2 * Mathf.PI / 4.5f;
        // With no easetype this stub eases by easeOutElastic, where iTween uses easeOutExpo; an
        // easetype given as a string, which iTween accepts, fails this cast.
        switch ((EaseType)(args.ContainsKey("easetype") ? args["easetype"] : EaseType.easeOutElastic))
        {
            case EaseType.linear: return p;
            case EaseType.spring: return 1 - Mathf.Cos(p * Mathf.PI * 2.5f) * Mathf.Pow(2, -6 * p);
            case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * p) - 1) / 2;
            case EaseType.easeInElastic: return -Mathf.Pow(2, 10 * p - 10) * Mathf.Sin((p * 10 - 10.75f) * c4);
            case EaseType.easeOutElastic: return Mathf.Pow(2, -10 * p) * Mathf.Sin((p * 10 - 0.75f) * c4) + 1;
            case EaseType.easeInOutElastic:
                return p < 0.5f ? -(Mathf.Pow(2, 20 * p - 10) * Mathf.Sin((20 * p - 11.125f) * c5)) / 2
                    : Mathf.Pow(2, -20 * p + 10) * Mathf.Sin((20 * p - 11.125f) * c5) / 2 + 1;
            default:
                const float n = 7.5625f, d = 2.75f;
                if (p < 1 / d) return n * p * p;
                if (p < 2 / d) { p -= 1.5f / d; return n * p * p + 0.75f; }
                if (p < 2.5f / d) { p -= 2.25f / d; return n * p * p + 0.9375f; }
                p -= 2.625f / d;
                return n * p * p + 0.984375f;
        }
    }
}
