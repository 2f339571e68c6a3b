// Stand-in for the FairyGUI UI library: the display objects. Rendering is not rebuilt; structure,
// state and events are real.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public enum FlipType { None, Horizontal, Vertical, Both }

    public enum AlignType { Left, Center, Right }

    public enum VertAlignType { Top, Middle, Bottom }

    public enum FillType { None, Scale }

    public class NTexture
    {
        public NTexture(Texture texture)
        {
            nativeTexture = texture;
        }

        public Texture nativeTexture { get; private set; }
        public int width { get { return nativeTexture.width; } }
        public int height { get { return nativeTexture.height; } }
    }

    public class GObject
    {
        public string name = string.Empty;
        public object data;
        public Rect? dragBounds;
        /// <summary>The package item's URL this object was made from (null for plain objects).</summary>
        public string resourceURL { get; internal set; }
        public bool isDisposed { get; private set; }

        EventListener mOnClick, mOnTouchBegin, mOnTouchEnd, mOnDragMove, mOnDragEnd;
        string mText;

        public GComponent parent { get; internal set; }
        public bool visible { get; set; } = true;
        public bool touchable { get; set; } = true;
        public bool grayed { get; set; }
        public bool enabled { get; set; } = true;
        public bool draggable { get; set; }
        public int sortingOrder { get; set; }
        public string gameObjectName { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; } = 100;
        public float height { get; set; } = 100;
        public float rotation { get; set; }

        public Vector2 size { get { return new Vector2(width, height); } }

        public Vector2 xy
        {
            get { return new Vector2(x, y); }
            set { x = value.x; y = value.y; }
        }

        public Vector3 position { get { return new Vector3(x, y, 0); } }

        public virtual string text
        {
            get { return mText; }
            set { mText = value; }
        }

        public EventListener onClick { get { return mOnClick ?? (mOnClick = new EventListener(this)); } }
        public EventListener onTouchBegin { get { return mOnTouchBegin ?? (mOnTouchBegin = new EventListener(this)); } }
        public EventListener onTouchEnd { get { return mOnTouchEnd ?? (mOnTouchEnd = new EventListener(this)); } }
        public EventListener onDragMove { get { return mOnDragMove ?? (mOnDragMove = new EventListener(this)); } }
        public EventListener onDragEnd { get { return mOnDragEnd ?? (mOnDragEnd = new EventListener(this)); } }

        public void SetSize(float wv, float hv)
        {
            width = wv;
            height = hv;
        }

        public void SetPivot(float xv, float yv, bool asAnchor)
        {
        }

        public void SetHome(GObject obj)
        {
        }

        public void RequestFocus()
        {
        }

        public void MakeFullScreen()
        {
            SetSize(GRoot.inst.width, GRoot.inst.height);
        }

        public void StartDrag(int touchId)
        {
            Stage.inst.StartDrag(this);
        }

        public void StopDrag()
        {
            Stage.inst.StopDrag(this);
        }

        Vector2 GlobalOrigin()
        {
            float gx = 0, gy = 0;
            for (GObject o = this; o != null; o = o.parent)
            {
                gx += o.x;
                gy += o.y;
            }
            return new Vector2(gx, gy);
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            Vector2 origin = GlobalOrigin();
            return new Vector2(pt.x - origin.x, pt.y - origin.y);
        }

        public Rect LocalToGlobal(Rect rect)
        {
            Vector2 origin = GlobalOrigin();
            return new Rect(rect.x + origin.x, rect.y + origin.y, rect.width, rect.height);
        }

        public virtual void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;
            if (parent != null)
                parent.RemoveChild(this);
            Stage.current?.Forget(this);
        }

        /// <summary>Sets the common attributes of a layout child.</summary>
        internal virtual void Setup(XML xml)
        {
            name = xml.Get("name", name);
            x = xml.GetFloat("x", x);
            y = xml.GetFloat("y", y);
            width = xml.GetFloat("width", width);
            height = xml.GetFloat("height", height);
            if (xml.Has("text"))
                text = xml.Get("text", null);
        }
    }

    public class GImage : GObject
    {
        public NTexture texture { get; set; }
        public FlipType flip { get; set; }
    }

    public class GGraph : GObject
    {
    }

    public class GGroup : GObject
    {
    }

    public class GTextField : GObject
    {
    }

    public class GTextInput : GTextField
    {
    }

    public class GLoader : GObject
    {
        string mUrl;

        public NTexture texture { get; set; }
        public FillType fill { get; set; }
        public AlignType align { get; set; }
        public VertAlignType verticalAlign { get; set; }

        /// <summary>A ui:// address shows a package item; any other address is handed to
        /// LoadExternal, which a loader extension overrides.</summary>
        public string url
        {
            get { return mUrl; }
            set
            {
                if (mUrl == value)
                    return;
                mUrl = value;
                texture = null;
                if (!string.IsNullOrEmpty(value) && !value.StartsWith("ui://"))
                    LoadExternal();
            }
        }

        protected virtual void LoadExternal()
        {
        }

        protected void onExternalLoadSuccess(NTexture texture)
        {
            this.texture = texture;
        }
    }

    public class GComponent : GObject
    {
        readonly List<GObject> children = new List<GObject>();
        EventListener mOnDrop;

        public List<Controller> Controllers { get; } = new List<Controller>();
        public List<Transition> Transitions { get; } = new List<Transition>();

        public EventListener onDrop { get { return mOnDrop ?? (mOnDrop = new EventListener(this)); } }

        public int numChildren { get { return children.Count; } }

        public GObject AddChild(GObject child)
        {
            if (child.parent != null)
                child.parent.RemoveChild(child);
            children.Add(child);
            child.parent = this;
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            if (child != null && children.Remove(child))
                child.parent = null;
            return child;
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= children.Count)
                endIndex = children.Count - 1;
            for (int i = endIndex; i >= beginIndex; i--)
            {
                GObject child = children[i];
                RemoveChild(child);
                if (dispose)
                    child.Dispose();
            }
        }

        public GObject GetChildAt(int index)
        {
            return children[index];
        }

        public GObject GetChild(string name)
        {
            foreach (GObject child in children)
                if (child.name == name)
                    return child;
            return null;
        }

        public GObject[] GetChildren()
        {
            return children.ToArray();
        }

        public int GetChildIndex(GObject child)
        {
            return children.IndexOf(child);
        }

        public Controller GetController(string name)
        {
            return Controllers.Find(c => c.name == name);
        }

        public Transition GetTransition(string name)
        {
            return Transitions.Find(t => t.name == name);
        }

        /// <summary>Builds the controllers, children and transitions that the item's layout holds.</summary>
        public virtual void ConstructFromXML(XML xml)
        {
            width = xml.GetFloat("width", width);
            height = xml.GetFloat("height", height);
            foreach (XML e in xml.Elements())
            {
                if (e.tag == "controller")
                    Controllers.Add(new Controller(e.Get("name", ""), e.Get("pages", "")));
                else if (e.tag == "transition")
                    Transitions.Add(new Transition(this, e));
                else
                    AddChild(UIPackage.CreateChild(xml.package, e));
            }
        }

        public override void Dispose()
        {
            if (isDisposed)
                return;
            foreach (Transition t in Transitions)
                t.Stop(false, false);
            foreach (GObject child in children.ToArray())
                child.Dispose();
            base.Dispose();
        }
    }

    public class GRoot : GComponent
    {
        static GRoot mInst;

        public static GRoot inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new GRoot { name = "GRoot" };
                    mInst.SetContentScaleFactor(Screen.width, Screen.height);
                }
                return mInst;
            }
        }

        /// <summary>The object the current touch is aimed at.</summary>
        public GObject touchTarget { get { return Stage.inst.touchTarget; } }

        /// <summary>Scales the content so that a design of designWidth x designHeight fills the screen.</summary>
        public void SetContentScaleFactor(int designWidth, int designHeight)
        {
            float scale = Math.Min((float)Screen.width / designWidth, (float)Screen.height / designHeight);
            SetSize(Screen.width / scale, Screen.height / scale);
        }
    }
}
