// Stand-in for the iTween tween library: MoveTo, ScaleTo, RotateTo (about y, in degrees) and
// PunchPosition (which returns to where it started) move their value on the engine's game clock,
// eased linearly whatever easeType says, and reach the target after delay + time (1 s by default);
// then oncomplete is sent to oncompletetarget (the moved object by default) with oncompleteparams.
// A new tween of one kind replaces a running one of that kind on the same object; a tween ends
// with its object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    enum Kind { Move, Scale, Rotate, Punch }

    class Tween
    {
        public GameObject go;
        public Kind kind;
        public Hashtable args;
        public double begin;
        public float time;
        public bool running;
        public Vector3 from, to;
    }

    static readonly List<Tween> tweens = new List<Tween>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args); }
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
    }
    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time));
    }
    public static void RotateTo(GameObject target, Hashtable args) { Add(target, Kind.Rotate, args); }
    public static void PunchPosition(GameObject target, Hashtable args) { Add(target, Kind.Punch, args); }

    static float Get(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static void Add(GameObject go, Kind kind, Hashtable args)
    {
        tweens.Add(new Tween { go = go, kind = kind, args = args, begin = Engine.Time + Get(args, "delay", 0), time = Get(args, "time", 1) });
    }

    internal static void Clear() { tweens.Clear(); }

    internal static void Tick(double now)
    {
        foreach (Tween t in tweens.ToArray())
        {
            if (!tweens.Contains(t)) continue;
            if (!t.go) { tweens.Remove(t); continue; }
            if (!t.go.activeInHierarchy || now + 1e-6 < t.begin) continue;
            if (!t.running) Begin(t);
            float p = t.time <= 0 ? 1 : (float)Math.Min(1, (now - t.begin) / t.time);
            Apply(t, p);
            if (p < 1) continue;
            tweens.Remove(t);
            string oncomplete = t.args["oncomplete"] as string;
            GameObject target = t.args["oncompletetarget"] as GameObject ?? t.go;
            if (oncomplete != null && target) target.SendMessage(oncomplete, t.args["oncompleteparams"]);
        }
    }

    static void Begin(Tween t)
    {
        tweens.RemoveAll(o => o != t && o.running && o.go == t.go && o.kind == t.kind);
        t.running = true;
        Transform tr = t.go.transform;
        switch (t.kind)
        {
            case Kind.Move: t.from = tr.position; break;
            case Kind.Scale: t.from = tr.localScale; break;
            case Kind.Rotate: t.from = tr.rotation.eulerAngles; break;
            case Kind.Punch: t.from = tr.position; t.to = new Vector3(Get(t.args, "x", 0), Get(t.args, "y", 0), Get(t.args, "z", 0)); return;
        }
        t.to = new Vector3(Get(t.args, "x", t.from.x), Get(t.args, "y", t.from.y), Get(t.args, "z", t.from.z));
    }

    static void Apply(Tween t, float p)
    {
        Transform tr = t.go.transform;
        Vector3 value = t.from + (t.to - t.from) * p;
        switch (t.kind)
        {
            case Kind.Move: tr.position = value; break;
            case Kind.Scale: tr.localScale = value; break;
            case Kind.Rotate: tr.rotation = Quaternion.Euler(0, value.y, 0); break;
            case Kind.Punch: tr.position = t.from + t.to * (p >= 1 ? 0 : (float)(Math.Sin(p * Math.PI * 2) * (1 - p))); break;
        }
    }
}
