/*
 * Get reuses the listener already on a game object or adds one, and callers assign its delegates;
 * each override passes the event system's call on as the game object, skipping delegates left
 * null.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// Turns the event system's pointer and submit events on a game object into plain delegates.
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        public delegate void VoidDelegate(GameObject go);

        /// <summary>
        /// A click fires both onClick and onPointerClick, onClick first; only onPointerClick also
        /// gets the event data.
        /// </summary>
        public VoidDelegate onClick;
        public VoidDelegate onDown;
        public VoidDelegate onSubmit;
        public Action<GameObject, PointerEventData> onPointerClick;

        /// <summary>
        /// The object's listener, added on first use.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            // Looking first keeps delegates already assigned by earlier Get calls, where adding a
            // second component would split them.
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (null == listener)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (null != onClick) { onClick(gameObject); }
            if (null != onPointerClick) { onPointerClick(gameObject, eventData); }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (null != onDown) { onDown(gameObject); }
        }

        public override void OnSubmit(BaseEventData eventData)
        {
            if (null != onSubmit) { onSubmit(gameObject); }
        }
    }
}
