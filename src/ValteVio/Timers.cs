using UnityEngine;

namespace ValteVio
{
    /// <summary>
    /// This has the same signature as the global TimerCallback but is a separate type, so a
    /// delegate of one cannot be assigned to the other.
    /// </summary>
    delegate bool TimerCallback(object param);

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
