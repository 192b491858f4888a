// Stand-in for the Unity engine (not Unity itself): the player's frame loop and the scene list of
// the build settings. The game's scripts never call these; the example and the tests do, as the
// Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Seconds of real time in one frame.</summary>
        public static float Step = 1f / 30f;

        /// <summary>False once the game has called Application.Quit.</summary>
        public static bool Running = true;

        static int frame;
        static object pendingLevel;
        static List<Coroutine> routines = new List<Coroutine>();
        static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

        /// <summary>Loads the scene of that index and runs its first frame.</summary>
        public static void Open(int index)
        {
            Application.LoadLevel(index);
            LoadPending();
            Frame();
        }

        /// <summary>Runs frames for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds && Running; t += Step) Frame();
        }

        /// <summary>
        /// One frame: Start, Update, the player's input (taps), due coroutines and invokes, OnGUI,
        /// then a pending scene load.
        /// </summary>
        public static void Frame(Action input = null)
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (b.isActiveAndEnabled) Call(b, "Update");
            if (input != null) input();
            foreach (Coroutine c in routines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
                else if (frame > c.afterFrame && Time.time >= c.until && !Advance(c)) routines.Remove(c);
            }
            foreach (var due in invokes.Where(i => Time.time >= i.Item3).ToList())
            {
                invokes.Remove(due);
                if (!due.Item1.destroyed) Call(due.Item1, due.Item2);
            }
            GUILayout.Shown.Clear();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (b.isActiveAndEnabled) Call(b, "OnGUI");
            LoadPending();
            Input.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        internal static void Load(object level) { pendingLevel = level; }

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            Action build = BuildSettings.Find(pendingLevel);
            pendingLevel = null;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList()) g.Remove();
            build();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Advance(c)) routines.Add(c);
            return c;
        }

        static bool Advance(Coroutine c)
        {
            if (!c.routine.MoveNext()) return false;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.until = Time.time + (wait == null ? 0 : wait.seconds);
            c.afterFrame = frame;
            return true;
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float time)
        {
            invokes.Add(Tuple.Create(owner, methodName, Time.time + time));
        }

        static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        internal static MethodInfo Method(object target, string name)
        {
            Tuple<Type, string> key = Tuple.Create(target.GetType(), name);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[key] = m;
        }

        /// <summary>Calls the named method, public or private, where the object has it.</summary>
        internal static bool Call(object target, string name)
        {
            MethodInfo m = Method(target, name);
            if (m == null) return false;
            try
            {
                m.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scenes in the build, each under its index and name.</summary>
    public static class BuildSettings
    {
        static List<Tuple<int, string, Action>> scenes = new List<Tuple<int, string, Action>>();

        public static void AddScene(int index, string name, Action build) { scenes.Add(Tuple.Create(index, name, build)); }

        internal static Action Find(object level)
        {
            return scenes.First(s => level.Equals(s.Item1) || level.Equals(s.Item2)).Item3;
        }
    }
}
