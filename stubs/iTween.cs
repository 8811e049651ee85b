// A stand-in for the iTween plug-in, not the real thing: Hash, and MoveBy and PunchScale as
// plain (uneased) tweens that a component on the moved object plays frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType
    {
        none,
        pingPong
    }

    Vector3 amount;
    float time, delay, elapsed;
    bool punch, loop;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveBy(GameObject target, Hashtable args) => Add(target, args, new Vector3(Get(args, "x", 0), Get(args, "y", 0), 0), false);

    public static void PunchScale(GameObject target, Hashtable args) => Add(target, args, (Vector3)args["amount"], true);

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Add(GameObject target, Hashtable args, Vector3 amount, bool punch)
    {
        var tween = target.AddComponent<iTween>();
        tween.amount = amount;
        tween.punch = punch;
        tween.time = Get(args, "time", 1);
        tween.delay = Get(args, "delay", 0);
        tween.loop = Equals(args["loopType"], LoopType.pingPong);
    }

    // The tween's offset at a time: a move goes from 0 to amount, a punch swings out to amount and back
    Vector3 At(float t)
    {
        float p = Math.Max(0, (t - delay) / time);
        p = loop ? p % 1 : Math.Min(p, 1);
        return amount * (punch ? MathF.Sin(MathF.PI * p) : p);
    }

    void Update()
    {
        Vector3 change = At(elapsed + Time.deltaTime) - At(elapsed);
        elapsed += Time.deltaTime;
        if (punch)
            transform.localScale += change;
        else
            transform.localPosition += change;
        if (!loop && elapsed >= delay + time)
            gameObject.components.Remove(this);
    }
}
