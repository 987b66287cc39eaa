// Engine stand-in: UnityEngine.AnimatorStateInfo: the state an animator plays and how far it is (normalizedTime 1 = one second, the length of every state here).
namespace UnityEngine
{
  public struct AnimatorStateInfo
  {
    internal string m_Name;
    internal float m_NormalizedTime;

    internal AnimatorStateInfo(string name, float normalizedTime)
    {
      m_Name = name;
      m_NormalizedTime = normalizedTime;
    }

    /// <summary>Whether this is the named state, by its name or its path in the layer ("Base Layer.Name").</summary>
    public bool IsName(string name)
    {
      return m_Name != null && (name == m_Name || name == "Base Layer." + m_Name);
    }

    public float normalizedTime { get { return m_NormalizedTime; } }
  }
}
