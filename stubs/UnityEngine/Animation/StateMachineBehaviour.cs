// Engine stand-in: UnityEngine.StateMachineBehaviour: a script on an animator controller, told when the animator enters, plays and leaves a state.
namespace UnityEngine
{
  public abstract class StateMachineBehaviour : Object
  {
    public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

    public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

    public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
  }
}
