// Stand-in for the FairyGUI UI library: the stage (the touch-screen stand-in), timers, gestures and
// what runs on the engine clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void TimerCallback(object param);

    /// <summary>Drives the UI every frame. When its object is destroyed (the player restarts), the
    /// stage forgets its timers, animations and objects.</summary>
    class StageEngine : MonoBehaviour
    {
        void Update()
        {
            Stage.inst.Tick(Time.deltaTime);
        }

        void OnDestroy()
        {
            Stage.Restart();
        }
    }

    /// <summary>The touch screen. The host aims each touch at an object (no hit-testing):
    /// TouchBegin, TouchMove and TouchEnd.</summary>
    public class Stage
    {
        static Stage mInst;
        StageEngine engine;
        readonly List<object> animated = new List<object>();
        internal readonly List<(GObject host, object gesture)> gestures = new List<(GObject, object)>();
        GObject touchBegin;
        Vector2 touchPos, beginPos;
        float beginTime;
        bool clickCancelled, longPressDone;
        GObject dragging;

        public static Stage inst
        {
            get
            {
                if (mInst == null)
                    mInst = new Stage();
                if (mInst.engine == null)
                {
                    GameObject go = new GameObject("Stage");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    mInst.engine = go.AddComponent<StageEngine>();
                }
                return mInst;
            }
        }

        /// <summary>The stage without making one.</summary>
        internal static Stage current { get { return mInst; } }

        internal static void Restart()
        {
            GRoot.inst.RemoveChildren(0, -1, true);
            Timers.inst.Clear();
            mInst = null;
        }

        public GObject touchTarget { get; private set; }

        public Vector2 GetTouchPosition(int touchId)
        {
            return touchPos;
        }

        internal InputEvent CurrentInput()
        {
            return new InputEvent { x = touchPos.x, y = touchPos.y };
        }

        static Vector2 CentreOf(GObject target)
        {
            Rect r = target.LocalToGlobal(new Rect(0, 0, target.width, target.height));
            return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
        }

        /// <summary>A finger goes down on target: onTouchBegin bubbles up from it.</summary>
        public void TouchBegin(GObject target)
        {
            touchTarget = touchBegin = target;
            touchPos = beginPos = CentreOf(target);
            beginTime = Time.time;
            clickCancelled = longPressDone = false;
            Bubble(target, o => o.onTouchBegin, null);
        }

        /// <summary>The finger moves by (dx, dy): a drag follows it; a move past 10 pixels is no click.</summary>
        public void TouchMove(float dx, float dy)
        {
            touchPos = new Vector2(touchPos.x + dx, touchPos.y + dy);
            if (Math.Abs(touchPos.x - beginPos.x) + Math.Abs(touchPos.y - beginPos.y) > 10)
                clickCancelled = true;
            if (dragging != null)
            {
                dragging.xy = dragging.parent == null ? touchPos : dragging.parent.GlobalToLocal(touchPos);
                dragging.onDragMove.Dispatch(new EventContext { inputEvent = CurrentInput() });
            }
        }

        /// <summary>The finger lifts over target: a drag ends there (its drop), else onTouchEnd
        /// bubbles from where the touch began, a swipe acts, and a release on the touched object
        /// is a click.</summary>
        public void TouchEnd(GObject target)
        {
            GObject begin = touchBegin;
            touchTarget = target;
            touchBegin = null;
            if (dragging != null)
            {
                GObject dragged = dragging;
                dragging = null;
                dragged.onDragEnd.Dispatch(new EventContext { inputEvent = CurrentInput() });
                return;
            }
            Bubble(begin, o => o.onTouchEnd, null);
            float seconds = Math.Max(Time.time - beginTime, 0.01f);
            foreach (SwipeGesture swipe in GesturesOf<SwipeGesture>(begin))
            {
                Vector2 delta = new Vector2(touchPos.x - beginPos.x, touchPos.y - beginPos.y);
                if (Math.Abs(delta.x) >= swipe.actionDistance || Math.Abs(delta.y) >= swipe.actionDistance)
                {
                    swipe.velocity = new Vector2(delta.x / seconds, delta.y / seconds);
                    swipe.onAction.Dispatch(new EventContext { inputEvent = CurrentInput() });
                }
            }
            if (!clickCancelled && target == begin)
                Click(target);
        }

        /// <summary>A click on target: a button toggles, a list item is selected (onClickItem), and
        /// onClick bubbles up to the root until a listener stops it.</summary>
        void Click(GObject target)
        {
            EventContext context = new EventContext { inputEvent = CurrentInput() };
            for (GObject o = target; o != null && !context.stopped; o = o.parent)
            {
                if (o is GButton button)
                    button.Clicked();
                if (o.parent is GList list)
                    list.ClickItem(o, context);
                o.onClick.Dispatch(context);
            }
        }

        void Bubble(GObject target, Func<GObject, EventListener> listener, object data)
        {
            EventContext context = new EventContext { data = data, inputEvent = CurrentInput() };
            for (GObject o = target; o != null && !context.stopped; o = o.parent)
                listener(o).Dispatch(context);
        }

        IEnumerable<T> GesturesOf<T>(GObject target) where T : class
        {
            foreach ((GObject host, object g) in gestures.ToArray())
                if (g is T gesture)
                    for (GObject o = target; o != null; o = o.parent)
                        if (o == host)
                            yield return gesture;
        }

        internal void StartDrag(GObject obj)
        {
            dragging = obj;
            clickCancelled = true;
        }

        internal void StopDrag(GObject obj)
        {
            if (dragging == obj)
                dragging = null;
        }

        internal void Track(object animation)
        {
            if (!animated.Contains(animation))
                animated.Add(animation);
        }

        /// <summary>A disposed object no longer drags and its gestures go with it.</summary>
        internal void Forget(GObject obj)
        {
            if (dragging == obj)
                dragging = null;
            gestures.RemoveAll(g => g.host == obj);
        }

        internal void Tick(float dt)
        {
            Timers.inst.Update(dt);
            foreach (object a in animated.ToArray())
            {
                if (a is Transition t && t.playing)
                    t.Tick(dt);
                else if (a is GProgressBar bar && bar.tweening && !bar.isDisposed)
                    bar.Tick(dt);
                else
                    animated.Remove(a);
            }
            if (touchBegin != null && !longPressDone)
            {
                foreach (LongPressGesture press in GesturesOf<LongPressGesture>(touchBegin))
                {
                    if (Time.time - beginTime >= press.trigger)
                    {
                        longPressDone = true;
                        press.onAction.Dispatch(new EventContext { inputEvent = CurrentInput() });
                    }
                }
            }
        }
    }

    public class LongPressGesture
    {
        EventListener mOnAction;
        public bool once;
        public float trigger = 1.5f;

        public LongPressGesture(GObject host)
        {
            Stage.inst.gestures.Add((host, this));
        }

        public EventListener onAction { get { return mOnAction ?? (mOnAction = new EventListener(this)); } }
    }

    public class SwipeGesture
    {
        EventListener mOnAction;
        public int actionDistance = 50;
        public Vector2 velocity;

        public SwipeGesture(GObject host)
        {
            Stage.inst.gestures.Add((host, this));
        }

        public EventListener onAction { get { return mOnAction ?? (mOnAction = new EventListener(this)); } }
    }

    /// <summary>Callbacks on the engine clock: repeat 0 (or less) runs until removed, n runs n times;
    /// adding a callback again resets it.</summary>
    public class Timers
    {
        class Item
        {
            public float interval, elapsed;
            public int repeat;
            public TimerCallback callback;
            public object param;
        }

        static Timers mInst;
        readonly List<Item> items = new List<Item>();

        public static Timers inst { get { return mInst ?? (mInst = new Timers()); } }

        public void Add(float interval, int repeat, TimerCallback callback)
        {
            Add(interval, repeat, callback, null);
        }

        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
        {
            // The stage's engine runs the timers every frame.
            _ = Stage.inst;
            Item item = items.Find(i => i.callback == callback);
            if (item == null)
                items.Add(item = new Item { callback = callback });
            item.interval = interval;
            item.repeat = repeat;
            item.param = callbackParam;
            item.elapsed = 0;
        }

        public void AddUpdate(TimerCallback callback)
        {
            Add(0, 0, callback, null);
        }

        public void AddUpdate(TimerCallback callback, object callbackParam)
        {
            Add(0, 0, callback, callbackParam);
        }

        public void Remove(TimerCallback callback)
        {
            items.RemoveAll(i => i.callback == callback);
        }

        internal void Clear()
        {
            items.Clear();
        }

        internal void Update(float dt)
        {
            foreach (Item item in items.ToArray())
            {
                if (!items.Contains(item))
                    continue;
                item.elapsed += dt;
                if (item.elapsed < item.interval)
                    continue;
                item.elapsed = item.interval > 0 ? item.elapsed - item.interval : 0;
                if (item.repeat > 0 && --item.repeat == 0)
                    items.Remove(item);
                Engine.Guard(() => item.callback(item.param));
            }
        }
    }
}
