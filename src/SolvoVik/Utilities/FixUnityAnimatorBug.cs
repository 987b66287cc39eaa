using UnityEngine;

namespace SolvoVik.Utilities
{
    public static class FixUnityAnimatorBug
    {
        /// <summary>
        /// An animator on an object just made active shows its default pose for one frame; updating
        /// it at once puts it in its entry state before that frame is drawn.
        /// </summary>
        public static void SkipAnimatorFirstFrame(Animator animator)
        {
            if (null != animator)
            {
                animator.Update(0f);
            }
        }
    }
}
