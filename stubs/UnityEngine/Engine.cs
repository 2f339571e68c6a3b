// Stand-in for the Unity engine: the player loop that the host program (or a test) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: one clock, run in real time by the player or stepped by tests.
    /// A frame delivers pending platform messages, starts new components, runs the due FixedUpdates,
    /// Update, the coroutines, and ends by destroying what was marked for destruction.
    /// </summary>
    public static class Engine
    {
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-data");
        public static string resourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Camera pictures (camera/), gallery pictures (gallery/) and the microphone's WAV (microphone.wav).</summary>
        public static string deviceFolder = null;
        public static int screenWidth = 1136;
        public static int screenHeight = 640;
        public static float time;
        public static float deltaTime;
        public static int frameCount;
        public static bool quitRequested;
        /// <summary>Every exception caught in a message, coroutine or callback, in order.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> messages = new List<Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static float fixedAccumulator;
        static bool backPending;
        internal static bool backDown;

        /// <summary>Runs frames of frameTime seconds until the clock has moved on by seconds.</summary>
        public static void Step(float seconds, float frameTime = 1f / 60f)
        {
            float end = time + seconds - frameTime / 2;
            do { Frame(frameTime); } while (time < end && !quitRequested);
        }

        public static void Frame(float dt)
        {
            frameCount++;
            time += dt;
            deltaTime = dt;
            backDown = backPending;
            backPending = false;

            List<Action> pending = new List<Action>(messages);
            messages.Clear();
            foreach (Action message in pending)
                Guard(message);

            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && b.alive)
                {
                    b.started = true;
                    Invoke(b, "Start");
                }
            }

            fixedAccumulator += dt;
            // Catch-up is unlimited here: a long dt runs as many FixedUpdates as fit, whereas
            // Unity caps a frame's fixed steps through Time.maximumDeltaTime.
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && b.alive) Invoke(b, "FixedUpdate");
            }

            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.alive) Invoke(b, "Update");

            RunCoroutines(false);
            RunCoroutines(true);

            // Destruction comes after the end-of-frame coroutines here, while Unity destroys
            // before rendering, so in Unity a coroutine resumed by WaitForEndOfFrame already sees
            // a destroyed object as null.
            foreach (Object o in toDestroy.ToArray())
                DestroyNow(o);
            toDestroy.Clear();
        }

        /// <summary>The host's back key: Input.GetKeyDown(KeyCode.Escape) is true for the next frame.</summary>
        public static void PressBack()
        {
            backPending = true;
        }

        /// <summary>UnitySendMessage as Unity gives it to native code: delivered on the next frame to
        /// every component of each GameObject of that name that has the method.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            messages.Add(() =>
            {
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.name != objectName || !go.alive)
                        continue;
                    foreach (Component c in go.components.ToArray())
                    {
                        MethodInfo m = Find(c.GetType(), methodName, 1) ?? Find(c.GetType(), methodName, 0);
                        if (m != null)
                            Guard(() => m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { message } : null));
                    }
                }
            });
        }

        /// <summary>Destroys every object at once and forgets coroutines and messages: a fresh start
        /// of the player on the same clock.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            messages.Clear();
            toDestroy.Clear();
            errors.Clear();
            quitRequested = false;
            backPending = false;
            PlayerPrefs.Reload();
            Camera.mainCamera = null;
        }

        public static IEnumerable<T> FindComponents<T>() where T : Component
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is T t && go.alive) yield return t;
        }

        /// <summary>Runs a callback as Unity runs a message: an exception is logged and the loop goes on.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                errors.Add(e);
                Console.Error.WriteLine("[exception] " + e);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == name && ps.Length == parameters && (parameters == 0 || ps[0].ParameterType == typeof(string) || ps[0].ParameterType == typeof(object)))
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[(type, name, parameters)] = found;
            return found;
        }

        internal static void Invoke(Component c, string method)
        {
            MethodInfo m = Find(c.GetType(), method, 0);
            if (m != null)
                Guard(() => m.Invoke(c, null));
        }

        internal static void MarkDestroy(Object o)
        {
            if (!toDestroy.Contains(o))
                toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                if (!go.alive)
                    return;
                go.alive = false;
                foreach (Component c in go.components.ToArray())
                    DestroyNow(c);
                objects.Remove(go);
            }
            else if (o is Component c && c.alive)
            {
                c.alive = false;
                Invoke(c, "OnDestroy");
                c.gameObject.components.Remove(c);
                coroutines.RemoveAll(r => r.owner == c);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || !co.owner.alive)
                    continue;
                object w = co.wait;
                bool ready;
                if (w is WaitForEndOfFrame)
                    ready = endOfFrame;
                else if (endOfFrame)
                    ready = false;
                else if (w is WaitForSeconds s)
                    ready = time >= s.until;
                else if (w is Coroutine nested)
                    ready = nested.done;
                else if (w is YieldInstruction y)
                    ready = !y.keepWaiting;
                else
                    ready = co.resumeFrame <= frameCount;
                if (ready)
                    Advance(co);
            }
            coroutines.RemoveAll(c => c.done || !c.owner.alive);
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Guard(() => throw e);
                return;
            }
            object current = co.routine.Current;
            co.resumeFrame = frameCount + 1;
            if (current is WaitForSeconds s)
                s.until = time + s.seconds;
            if (current is IEnumerator nested)
                current = Start(co.owner, nested);
            co.wait = current;
        }
    }
}
