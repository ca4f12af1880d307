// Stand-in for Unity (see README.md): the host's part. It runs frames as Unity's player loop would,
// with their messages, coroutines, physics step, destruction and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public string name;
        public double until;
        public int frame;
        public bool dead;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static double time;
        static int frame;
        internal static long added;

        // Runs one frame of that much real time.
        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;

            // Awake runs here at the start of the first frame after a script is added, whereas
            // Unity calls it during AddComponent or Instantiate on an active object; code that
            // reads a new object's fields right after creating it sees them before Awake has run.
            foreach (var script in Scripts().Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach (var script in Scripts().Where(s => s.awoken && !s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                Send(script, "Start");
            }
            // FixedUpdate and the physics step run exactly once per frame with the frame's scaled
            // time, unlike Unity, which runs them zero or more times per frame at a fixed
            // timestep.
            Broadcast("FixedUpdate");
            Physics2D.Step(Time.deltaTime);
            Broadcast("Update");
            foreach (var routine in routines.ToList().Where(r => !r.dead && r.frame < frame))
            {
                if (routine.owner.Gone) routine.dead = true;
                else if (time + 1e-5 >= routine.until) Advance(routine);
            }
            routines.RemoveAll(r => r.dead);
            Broadcast("LateUpdate");
            EndOfFrame();
        }

        // Destroys every object, clears time, input, saved values and scene handlers.
        public static void Reset()
        {
            foreach (var g in objects.ToList()) Remove(g);
            routines.Clear();
            doomed.Clear();
            Physics2D.Reset();
            SceneManager.Reset();
            Input.axes.Clear();
            Input.pressed.Clear();
            PlayerPrefs.values.Clear();
            time = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Time.realtimeSinceStartup = 0;
        }

        // Every script of the level, in the order they were added.
        static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).OrderBy(s => s.order).ToList();

        static void Broadcast(string message)
        {
            foreach (var script in Scripts())
                if (script.started && script.enabled && script.gameObject.activeInHierarchy) Send(script, message);
        }

        internal static MethodInfo Find(Type type, string name) =>
            type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // Calls a message by name, with the argument where it takes one; one that returns IEnumerator runs as a coroutine.
        internal static void Send(MonoBehaviour script, string message, object argument = null)
        {
            var method = Find(script.GetType(), message);
            if (method is null) return;
            try
            {
                var result = method.Invoke(script, method.GetParameters().Length == 1 ? new[] { argument } : null);
                if (result is IEnumerator body) StartCoroutine(script, body, null);
            }
            catch (TargetInvocationException e)
            {
                Report(script, message, e.InnerException);
            }
        }

        static void Report(MonoBehaviour script, string where, Exception e) =>
            Console.WriteLine($"{script.GetType().Name}.{where}: {e.GetType().Name}: {e.Message}");

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            var routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) routine.dead = true;
            }
            catch (Exception e)
            {
                Report(routine.owner, routine.name ?? "coroutine", e);
                routine.dead = true;
            }
            routine.frame = frame;
            routine.until = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Destroy(Object target, float delay) => doomed.Add((target, time + delay));

        static void EndOfFrame()
        {
            foreach (var due in doomed.Where(d => d.at <= time + 1e-5).ToList())
            {
                doomed.Remove(due);
                if (due.target is GameObject g) Remove(g);
                else if (due.target is Component c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
            if (SceneManager.pending is int scene)
            {
                SceneManager.pending = null;
                foreach (var g in objects.Where(g => g.transform.parent is null && !g.keep).ToList()) Remove(g);
                SceneManager.Load(scene);
            }
            Input.pressed.Clear();
        }

        // The object leaves the level with its children.
        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform) Remove(child.gameObject);
            g.transform.parent = null;
            g.destroyed = true;
            objects.Remove(g);
        }

        // Copies the object with its children and components; references inside the copy point at the copy.
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(original, copies);
            foreach (var (from, to) in copies)
                if (from is Component c && !(c is Transform)) CopyFields(c, (Component)to, copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.rotation = original.transform.rotation;
            copies[original] = copy;
            foreach (var c in original.components)
                copies[c] = c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in original.transform)
            {
                var childCopy = Copy(child.gameObject, copies);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.local = child.local;
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            Object Map(Object o) => o is not null && copies.TryGetValue(o, out var copy) ? copy : o;
            // Every instance field is copied, private and non-serialized ones included, whereas
            // Unity's Instantiate copies only serialized fields and leaves the rest at their
            // defaults.
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(from);
                    if (value is Object o) value = Map(o);
                    else if (value is Object[] list)
                    {
                        var mapped = (Object[])list.Clone();
                        for (int i = 0; i < list.Length; i++) mapped[i] = Map(list[i]);
                        value = mapped;
                    }
                    field.SetValue(to, value);
                }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }
    }
}
