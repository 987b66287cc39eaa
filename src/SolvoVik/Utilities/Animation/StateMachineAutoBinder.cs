/*
 * Forwards state enter and exit events from every StandardStateMachine behaviour on this object's
 * Animator to callbacks given through Init. Awake caches the Animator, OnEnable rebinds it and
 * attaches the forwarders, and the forwarders read the callback fields at call time, so Init may
 * come before or after enabling.
 */
using System;
using UnityEngine;

namespace SolvoVik.Utilities.Animation
{
    [RequireComponent(typeof(Animator))]
    public class StateMachineAutoBinder : MonoBehaviour
    {
        [HideInInspector]
        public Animator animator;
        private Action<AnimatorStateInfo> onStateEnter;
        private Action<AnimatorStateInfo> onStateExit;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        private void OnEnable()
        {
            Rebind();
        }

        public void Init(Action<AnimatorStateInfo> onStateEnter, Action<AnimatorStateInfo> onStateExit)
        {
            this.onStateEnter = onStateEnter;
            this.onStateExit = onStateExit;
        }

        public void Rebind()
        {
            animator.Rebind();
            var machines = animator.GetBehaviours<StandardStateMachine>();
            for (int i = 0; i < machines.Length; i++)
            {
                // Plain assignment replaces any handler the behaviour already had rather than
                // adding to it.
                machines[i].onStateEnter = OnStateEnter;
                machines[i].onStateExit = OnStateExit;
            }
        }

        private void OnStateEnter(AnimatorStateInfo info)
        {
            // Events that arrive before Init, or after Init with null, are dropped instead of
            // throwing.
            if (onStateEnter != null)
            {
                onStateEnter(info);
            }
        }

        private void OnStateExit(AnimatorStateInfo info)
        {
            if (onStateExit != null)
            {
                onStateExit(info);
            }
        }
    }
}
