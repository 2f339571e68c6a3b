using System.Collections.Generic;
using UnityEngine;

namespace ValteVio
{
    /// <summary>
    /// Unlike the global TimerCallback, this returns nothing, as the page editor's handlers do; the
    /// repeat count alone ends a timer.
    /// </summary>
    delegate void TimerCallback(object param);

    class Anymous_T
    {
        public float interval;
        public int repeat;
        public TimerCallback callback;
        public object param;
        public float elapsed;
        public bool deleted;

        public void set(float interval, int repeat, TimerCallback callback, object param)
        {
            this.interval = interval;
            this.repeat = repeat;
            this.callback = callback;
            this.param = param;
        }
    }

    /// <summary>
    /// Callbacks on the frame clock, run by their own TimersEngine: repeat 0 (or less) runs until
    /// removed, n runs n times; adding a callback again resets it.
    /// </summary>
    class Timers
    {
        static Timers _inst;
        TimersEngine mEngine;
        List<Anymous_T> mItems = new List<Anymous_T>();

        public static Timers inst
        {
            get
            {
                // A new engine is made when the old one has been destroyed.
                if (_inst == null || _inst.mEngine == null)
                    _inst = new Timers();
                return _inst;
            }
        }

        Timers()
        {
            GameObject go = new GameObject("[ValteVio.Timers]");
            Object.DontDestroyOnLoad(go);
            mEngine = go.AddComponent<TimersEngine>();
        }

        public void Add(float interval, int repeat, TimerCallback callback)
        {
            Add(interval, repeat, callback, null);
        }

        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
        {
            Anymous_T t = mItems.Find(item => item.callback == callback);
            if (t == null)
            {
                t = new Anymous_T();
                mItems.Add(t);
            }
            t.set(interval, repeat, callback, callbackParam);
            t.elapsed = 0;
            t.deleted = false;
        }

        public void AddUpdate(TimerCallback callback, object callbackParam)
        {
            Add(0, 0, callback, callbackParam);
        }

        public void Remove(TimerCallback callback)
        {
            Anymous_T t = mItems.Find(item => item.callback == callback);
            if (t != null)
            {
                t.deleted = true;
                mItems.Remove(t);
            }
        }

        public void Update()
        {
            foreach (Anymous_T t in mItems.ToArray())
            {
                if (t.deleted)
                    continue;
                t.elapsed += Time.deltaTime;
                if (t.elapsed < t.interval)
                    continue;
                t.elapsed = t.interval > 0 ? t.elapsed - t.interval : 0;
                if (t.repeat > 0 && --t.repeat == 0)
                    Remove(t.callback);
                t.callback(t.param);
            }
        }
    }

    class TimersEngine : MonoBehaviour
    {
        /// <summary>
        /// Timers advance once per rendered frame here, unlike TimerEvent, which steps per physics
        /// tick.
        /// </summary>
        void Update()
        {
            Timers.inst.Update();
        }
    }
}
