// Stand-in for the FairyGUI UI library: events and their listeners.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public float x { get; internal set; }
        public float y { get; internal set; }
    }

    public class EventContext
    {
        internal bool stopped;

        /// <summary>The object whose listener runs.</summary>
        public object sender { get; internal set; }
        public object data;
        public InputEvent inputEvent { get; internal set; }

        /// <summary>Stops the event from bubbling on to the parents.</summary>
        public void StopPropagation()
        {
            stopped = true;
        }
    }

    public class EventListener
    {
        readonly object owner;
        readonly List<Delegate> callbacks = new List<Delegate>();

        internal EventListener(object owner)
        {
            this.owner = owner;
        }

        /// <summary>Adding the same delegate again keeps one entry.</summary>
        public void Add(EventCallback1 callback)
        {
            if (!callbacks.Contains(callback))
                callbacks.Add(callback);
        }

        public void Add(EventCallback0 callback)
        {
            if (!callbacks.Contains(callback))
                callbacks.Add(callback);
        }

        public void Remove(EventCallback1 callback)
        {
            callbacks.Remove(callback);
        }

        public void Remove(EventCallback0 callback)
        {
            callbacks.Remove(callback);
        }

        public bool isEmpty { get { return callbacks.Count == 0; } }

        public bool Call()
        {
            return Call(null);
        }

        public bool Call(object data)
        {
            EventContext context = new EventContext { data = data, inputEvent = Stage.current?.CurrentInput() };
            Dispatch(context);
            return !context.stopped;
        }

        /// <summary>Runs every listener with the context; a listener's exception is logged and the
        /// others still run.</summary>
        internal void Dispatch(EventContext context)
        {
            context.sender = owner;
            foreach (Delegate callback in callbacks.ToArray())
            {
                if (callback is EventCallback1 c1)
                    UnityEngine.Engine.Guard(() => c1(context));
                else
                    UnityEngine.Engine.Guard(() => ((EventCallback0)callback)());
            }
        }
    }
}
