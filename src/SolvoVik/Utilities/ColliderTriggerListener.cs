/*
 * Forwards Unity's trigger enter and exit callbacks to assignable delegates, so other code can
 * react to this object's trigger contacts without a component of its own. Unset delegates are
 * skipped.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace SolvoVik.Utilities
{
    public class ColliderTriggerListener : MonoBehaviour
    {
        public Action<Collider> onTriggerEnter;
        public Action<Collider> onTriggerExit;

        private void OnTriggerEnter(Collider theCollider)
        {
            if (onTriggerEnter != null)
                onTriggerEnter(theCollider);
        }

        private void OnTriggerExit(Collider theCollider)
        {
            if (onTriggerExit != null)
                onTriggerExit(theCollider);
        }
    }
}
