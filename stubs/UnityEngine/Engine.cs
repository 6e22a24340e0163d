// Stand-in for the Unity engine (not Unity): the frame loop that calls the behaviours' lifecycle
// methods by reflection, the fixed physics step, Invoke, Destroy and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each frame runs in this order. Behaviours not yet started get Start first. Then come as many
    /// 0.02 s fixed steps as the scaled time allows, each running FixedUpdate and then moving every
    /// Rigidbody. After that run the due Invoke calls, oldest first, then Update, OnPostRender on
    /// camera objects and OnGUI. At frame end the queued destroys happen, and a pending scene load
    /// dooms every object.
    /// </summary>
    static class Engine
    {
        internal const float step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double clock, fixedTime;
        internal static string scene = "";
        internal static bool loading;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(Component c, string name, object arg = null)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().Where(o => o.active && !o.destroyed)
                .SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed);

        static void Start(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start");
        }

        static void Run(string name, Func<MonoBehaviour, bool> where = null)
        {
            foreach (var b in Live())
            {
                if (where != null && !where(b) || !b.enabled || !b.gameObject.active) continue;
                Start(b);
                Call(b, name);
            }
        }

        internal static void Frame(float length)
        {
            var scaled = length * Time.timeScale;
            Time.deltaTime = scaled;
            Time.timeSinceLevelLoad += scaled;
            foreach (var b in Live()) Start(b);
            fixedTime += scaled;
            while (fixedTime >= step)
            {
                fixedTime -= step;
                Run("FixedUpdate");
                foreach (var body in objects.ToArray().Where(o => o.active).SelectMany(o => o.components.OfType<Rigidbody>()))
                    body.Step(step);
            }
            clock += scaled;
            for (var due = invokes.Where(i => i.due <= clock).OrderBy(i => i.due).ToList(); due.Count > 0; due.RemoveAt(0))
            {
                if (!invokes.Remove(due[0])) continue;
                if (due[0].target) Call(due[0].target, due[0].method);
            }
            Run("Update");
            Run("OnPostRender", b => b.GetComponent<Camera>() != null);
            Run("OnGUI");
            EndFrame();
        }

        static void EndFrame()
        {
            Input.mouseDown = false;
            if (loading)
            {
                loading = false;
                doomed.AddRange(objects);
                Time.timeSinceLevelLoad = 0;
            }
            foreach (var o in doomed.ToArray())
            {
                o.destroyed = true;
                if (o is GameObject g)
                {
                    objects.Remove(g);
                    foreach (var c in g.components) c.destroyed = true;
                }
                if (o is Component c2) c2.gameObject.components.Remove(c2);
            }
            doomed.Clear();
            invokes.RemoveAll(i => !i.target);
        }
    }
}
