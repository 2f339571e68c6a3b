// Stand-in for the FairyGUI UI library: buttons, lists, progress bars, controllers and transitions.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);
    public delegate void PlayCompleteCallback();

    public class GButton : GComponent
    {
        EventListener mOnChanged;
        internal string mode = "Common";
        string relatedController, relatedPage;

        public bool selected { get; set; }

        public EventListener onChanged { get { return mOnChanged ?? (mOnChanged = new EventListener(this)); } }

        /// <summary>A click's own work: a Check button toggles, a Radio button selects.</summary>
        internal void Toggle()
        {
            if (mode == "Check" || mode == "Radio" && !selected)
            {
                selected = !selected;
                onChanged.Dispatch(new EventContext { inputEvent = Stage.current?.CurrentInput() });
            }
        }

        /// <summary>A click also turns the page of a related controller, as the layout says.</summary>
        internal void Clicked()
        {
            Toggle();
            for (GComponent c = parent; c != null && relatedController != null; c = c.parent)
            {
                Controller controller = c.GetController(relatedController);
                if (controller != null)
                {
                    controller.selectedPage = relatedPage;
                    break;
                }
            }
        }

        /// <summary>Shows a press without calling the onClick listeners; a Check button toggles.</summary>
        public void FireClick(bool downEffect)
        {
            Toggle();
        }

        public override void ConstructFromXML(XML xml)
        {
            mode = xml.Get("mode", mode);
            base.ConstructFromXML(xml);
        }

        internal override void Setup(XML xml)
        {
            mode = xml.Get("mode", mode);
            relatedController = xml.Get("controller", null);
            relatedPage = xml.Get("page", null);
            base.Setup(xml);
        }
    }

    public class GProgressBar : GComponent
    {
        double mValue;
        internal double tweenFrom, tweenTo;
        internal float tweenTime, tweenDuration;
        internal bool tweening;

        public double max { get; set; } = 100;

        /// <summary>Setting the value stops a running tween.</summary>
        public double value
        {
            get { return mValue; }
            set { tweening = false; mValue = value; }
        }

        /// <summary>Moves the value linearly to value over duration seconds of the engine clock.</summary>
        public void TweenValue(double value, float duration)
        {
            tweenFrom = mValue;
            tweenTo = value;
            tweenTime = 0;
            tweenDuration = duration;
            tweening = true;
            Stage.inst.Track(this);
        }

        internal void Tick(float dt)
        {
            tweenTime += dt;
            double t = tweenDuration <= 0 ? 1 : Math.Min(1, tweenTime / tweenDuration);
            mValue = tweenFrom + (tweenTo - tweenFrom) * t;
            if (t >= 1)
                tweening = false;
        }

        internal override void Setup(XML xml)
        {
            base.Setup(xml);
            max = xml.GetFloat("max", (float)max);
            mValue = xml.GetFloat("value", 0);
        }
    }

    public class GList : GComponent
    {
        readonly Dictionary<string, Stack<GObject>> pool = new Dictionary<string, Stack<GObject>>();
        EventListener mOnClickItem;
        int mSelected = -1;

        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public int lineCount { get; set; }
        public int columnCount { get; set; }

        public EventListener onClickItem { get { return mOnClickItem ?? (mOnClickItem = new EventListener(this)); } }

        /// <summary>A virtual list may make every item; this one does.</summary>
        public void SetVirtual()
        {
        }

        /// <summary>Makes or pools items from the default item to reach value, then renders every item.</summary>
        public int numItems
        {
            get { return numChildren; }
            set
            {
                while (numChildren > value)
                    RemoveChildToPool(GetChildAt(numChildren - 1));
                while (numChildren < value)
                    AddItemFromPool(defaultItem);
                if (mSelected >= value)
                    selectedIndex = -1;
                if (itemRenderer != null)
                    for (int i = 0; i < value; i++)
                        itemRenderer(i, GetChildAt(i));
            }
        }

        public int selectedIndex
        {
            get { return mSelected; }
            set
            {
                mSelected = value;
                for (int i = 0; i < numChildren; i++)
                    if (GetChildAt(i) is GButton button)
                        button.selected = i == value;
            }
        }

        public void AddSelection(int index, bool scrollItToView)
        {
            selectedIndex = index;
        }

        public int ItemIndexToChildIndex(int index)
        {
            return index >= 0 && index < numChildren ? index : -1;
        }

        public GObject AddItemFromPool(string url)
        {
            GObject item = pool.TryGetValue(url, out Stack<GObject> stack) && stack.Count > 0
                ? stack.Pop() : UIPackage.CreateObjectFromURL(url);
            AddChild(item);
            return item;
        }

        void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            if (!pool.TryGetValue(child.resourceURL, out Stack<GObject> stack))
                pool[child.resourceURL] = stack = new Stack<GObject>();
            stack.Push(child);
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0)
                RemoveChildToPool(GetChildAt(numChildren - 1));
            mSelected = -1;
        }

        /// <summary>A click inside an item selects it and fires onClickItem with the item.</summary>
        internal void ClickItem(GObject item, EventContext click)
        {
            selectedIndex = GetChildIndex(item);
            onClickItem.Dispatch(new EventContext { data = item, inputEvent = click.inputEvent });
        }

        internal override void Setup(XML xml)
        {
            base.Setup(xml);
            lineCount = (int)xml.GetFloat("lineCount", 1);
            columnCount = (int)xml.GetFloat("columnCount", 1);
            if (xml.Has("item"))
                defaultItem = xml.package.URLOf(xml.Get("item", null));
            foreach (XML e in xml.Elements())
                AddChild(e.Has("src") ? UIPackage.CreateObjectFromURL(xml.package.URLOf(e.Get("src", null))) : UIPackage.CreateObjectFromURL(defaultItem));
        }
    }

    public class Controller
    {
        readonly List<string> pages = new List<string>();
        EventListener mOnChanged;
        int mSelected = -1;

        internal Controller(string name, string pageNames)
        {
            this.name = name;
            foreach (string page in pageNames.Split(','))
                if (page.Length > 0)
                    pages.Add(page);
            if (pages.Count > 0)
                mSelected = 0;
        }

        public string name { get; private set; }

        public EventListener onChanged { get { return mOnChanged ?? (mOnChanged = new EventListener(this)); } }

        public int selectedIndex
        {
            get { return mSelected; }
            set
            {
                if (value < -1 || value >= pages.Count)
                    throw new ArgumentException("Invalid selectedIndex " + value + " of controller " + name);
                if (value == mSelected)
                    return;
                mSelected = value;
                onChanged.Dispatch(new EventContext());
            }
        }

        /// <summary>An unknown page name selects page 0.</summary>
        public string selectedPage
        {
            get { return mSelected < 0 ? null : pages[mSelected]; }
            set { selectedIndex = Math.Max(0, pages.IndexOf(value)); }
        }

        public void ClearPages()
        {
            pages.Clear();
            mSelected = -1;
        }

        public void AddPage(string name)
        {
            pages.Add(name);
            if (mSelected < 0)
                mSelected = 0;
        }
    }

    public class Transition
    {
        readonly GComponent owner;
        readonly float duration;
        PlayCompleteCallback onComplete;
        int times;
        float delay;
        internal float elapsed;

        internal Transition(GComponent owner, XML xml)
        {
            this.owner = owner;
            name = xml.Get("name", "");
            duration = xml.GetFloat("duration", 0.3f);
            if (xml.Get("autoplay", "false") == "true")
                Play();
        }

        public string name { get; private set; }
        public bool playing { get; private set; }
        public float timeScale { get; set; } = 1f;

        public void Play()
        {
            Play(1, 0, null);
        }

        public void Play(PlayCompleteCallback onComplete)
        {
            Play(1, 0, onComplete);
        }

        /// <summary>Plays times times (-1: until stopped) on the engine clock, then calls back.</summary>
        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            this.times = times;
            this.delay = delay;
            this.onComplete = onComplete;
            elapsed = 0;
            playing = true;
            Stage.inst.Track(this);
        }

        public void Stop()
        {
            Stop(true, false);
        }

        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing)
                return;
            playing = false;
            PlayCompleteCallback callback = onComplete;
            onComplete = null;
            if (processCallback && callback != null)
                UnityEngine.Engine.Guard(() => callback());
        }

        internal void Tick(float dt)
        {
            if (owner.isDisposed)
            {
                Stop(false, false);
                return;
            }
            elapsed += dt * timeScale;
            while (playing && elapsed >= delay + duration)
            {
                elapsed -= duration;
                if (times > 0 && --times == 0)
                    Stop(true, true);
            }
        }
    }
}
