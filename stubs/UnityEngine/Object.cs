// Stand-in for the Unity engine: objects, components and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        bool Alive { get { return this is GameObject go ? go.alive : !(this is Component c) || c.alive; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.Alive, bNull = (object)b == null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !Alive;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.MarkDestroy(obj);
        }

        /// <summary>
        /// Empty here. The Unity call keeps the object through scene loads, and Engine.Reset
        /// destroys every object regardless.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        internal bool alive = true;
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner == null ? null : owner.transform; } }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Start(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool alive = true;
        /// <summary>
        /// Not in components and never given an owner, so transform.gameObject is null, unlike
        /// Unity, where the Transform is a component of its GameObject.
        /// </summary>
        readonly Transform mTransform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public Transform transform { get { return mTransform; } }

        /// <summary>Runs the component's Awake, then OnEnable, at once; Start comes before its first Update.</summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.owner = this;
            // Copied once: renaming the GameObject later leaves this name as it was, unlike Unity,
            // where a component's name is always its GameObject's.
            component.name = name;
            components.Add(component);
            Engine.Invoke(component, "Awake");
            Engine.Invoke(component, "OnEnable");
            return component;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class YieldInstruction
    {
        internal virtual bool keepWaiting { get { return false; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object wait;
        internal int resumeFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get { return true; } }

        internal override bool keepWaiting { get { return !isDone; } }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
