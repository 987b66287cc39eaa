/*
 * Adds a shorthand on game objects for getting their EventTriggerListener.
 */
using UnityEngine;

namespace SolvoVik.Utilities
{
    public static class GameObjectListenerExtensions
    {
        public static EventTriggerListener Listener(this GameObject go)
        {
            return EventTriggerListener.Get(go);
        }
    }
}
