/*
 * Runs one drag-and-drop at a time through an agent object added to GRoot: a loader showing an
 * icon by default, or a caller-supplied object. StartDrag places the agent at the touch point and
 * starts dragging it; when the drag ends, __dragEnd removes the agent, disposes a supplied one and
 * delivers the source data to the nearest ancestor of the touch target that has onDrop listeners.
 * A drag counts as running while the agent has a parent, which Cancel and __dragEnd both clear.
 */
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// DragDropComManager manages all drag&drop operations.
    /// </summary>
    public class DragDropComManager
    {
        GLoader _defaultAgent;
        GObject _assignAgent;
        object _sourceData;

        static DragDropComManager _inst;

        public DragDropComManager()
        {
            _defaultAgent = (GLoader)UIObjectFactory.NewObject("loader");
            _defaultAgent.gameObjectName = "DragDropAgent";
            _defaultAgent.SetHome(GRoot.inst);
            // The agent must not be touchable so that the touch target at drag end is the object
            // beneath it rather than the agent.
            _defaultAgent.touchable = false; //important
            _defaultAgent.draggable = true;
            _defaultAgent.SetSize(100, 100);
            _defaultAgent.SetPivot(0.5f, 0.5f, true);
            _defaultAgent.align = AlignType.Center;
            _defaultAgent.verticalAlign = VertAlignType.Middle;
            // Keeps the agent above every other child of GRoot.
            _defaultAgent.sortingOrder = int.MaxValue;
            _defaultAgent.onDragEnd.Add(__dragEnd);
        }

        /// <summary>
        /// Created lazily on first access; the constructor builds the default agent, so GRoot and
        /// UIObjectFactory must be usable by then.
        /// </summary>
        public static DragDropComManager inst
        {
            get
            {
                if (_inst == null)
                    _inst = new DragDropComManager();

                return _inst;
            }
        }

        public GObject dragAgent
        {
            get { return _assignAgent != null ? _assignAgent : _defaultAgent; }
        }

        public bool dragging
        {
            get { return dragAgent.parent != null; }
        }

        public void StartDrag(GObject source, string icon, object sourceData, int touchPointID = -1)
        {
            // A second StartDrag while one is running is ignored.
            if (dragAgent.parent != null)
                return;

            if (source != null)
            {
                // A supplied source becomes the agent and the icon is ignored; it is disposed when
                // the drag ends or is cancelled, so callers must not reuse it.
                _assignAgent = source;
                _assignAgent.gameObjectName = "DragDropAgent";
                _assignAgent.SetHome(GRoot.inst);
                _assignAgent.touchable = false;
                _assignAgent.draggable = true;
                _assignAgent.SetPivot(0.5f, 0.5f, true);
                _assignAgent.sortingOrder = int.MaxValue;
                _assignAgent.onDragEnd.Add(__dragEnd);
            }
            else
                _defaultAgent.url = icon;
            _sourceData = sourceData;

            GRoot.inst.AddChild(dragAgent);
            dragAgent.xy = GRoot.inst.GlobalToLocal(Stage.inst.GetTouchPosition(touchPointID));
            dragAgent.StartDrag(touchPointID);
        }

        /// <summary>
        /// Ends a running drag without calling any onDrop handler.
        /// </summary>
        public void Cancel()
        {
            if (dragAgent.parent != null)
            {
                dragAgent.StopDrag();
                GRoot.inst.RemoveChild(dragAgent);
                if (_assignAgent != null)
                {
                    _assignAgent.Dispose();
                    _assignAgent = null;
                }
                _sourceData = null;
            }
        }

        void __dragEnd(EventContext evt)
        {
            // A null parent means Cancel already removed the agent, so no drop is delivered.
            if (dragAgent.parent == null) //cancelled
                return;

            GRoot.inst.RemoveChild(dragAgent);
            if (_assignAgent != null)
            {
                _assignAgent.Dispose();
                _assignAgent = null;
            }
            // The data is cleared before onDrop is called, so a handler can start another drag.
            // Only the first ancestor with onDrop listeners receives it; if none exists the data
            // is dropped.
            object sourceData = _sourceData;
            _sourceData = null;

            GObject obj = GRoot.inst.touchTarget;
            while (obj != null)
            {
                if (obj is GComponent && ((GComponent)obj).onDrop.isEmpty == false)
                {
                    obj.RequestFocus();
                    ((GComponent)obj).onDrop.Call(sourceData);
                    return;
                }

                obj = obj.parent;
            }
        }
    }
}
