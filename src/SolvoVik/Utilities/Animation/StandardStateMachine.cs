/*
 * Forwards an animator state's enter and exit events to two optional delegates. Only the state
 * info is passed on, and an unset delegate makes the event do nothing.
 */
using System;
using UnityEngine;

namespace SolvoVik.Utilities.Animation
{
    public class StandardStateMachine : StateMachineBehaviour
    {
        public Action<AnimatorStateInfo> onStateEnter;
        public Action<AnimatorStateInfo> onStateExit;

        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (null != onStateEnter) { onStateEnter(stateInfo); }
        }

        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (null != onStateExit) { onStateExit(stateInfo); }
        }
    }
}
