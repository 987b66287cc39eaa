// Engine stand-in: UnityEngine.Transform: the hierarchy (parent, children, sibling index, Find) and local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public class Transform : Component, IEnumerable
  {
    internal Transform m_Parent;
    internal readonly List<Transform> children = new List<Transform>();
    Vector3 m_LocalPosition = Vector3.zero;
    Quaternion m_LocalRotation = Quaternion.identity;
    Vector3 m_LocalScale = Vector3.one;

    internal Transform() { }

    /// <summary>Puts another transform in this one's place (a RectTransform added to a plain object).</summary>
    internal void ReplaceWith(Transform other)
    {
      GameObject go = m_GameObject;
      other.m_LocalPosition = m_LocalPosition;
      other.m_LocalRotation = m_LocalRotation;
      other.m_LocalScale = m_LocalScale;
      other.m_GameObject = go;
      go.components[go.components.IndexOf(this)] = other;
      go.m_Transform = other;
      other.m_Parent = m_Parent;
      if (m_Parent != null) m_Parent.children[m_Parent.children.IndexOf(this)] = other;
      foreach (Transform child in children)
      {
        child.m_Parent = other;
        other.children.Add(child);
      }
      children.Clear();
      isDestroyed = true;
    }

    public Transform parent
    {
      get { return m_Parent; }
      set { SetParent(value); }
    }

    public void SetParent(Transform p) { SetParent(p, true); }

    public void SetParent(Transform p, bool worldPositionStays)
    {
      if (p == m_Parent) return;
      Vector3 worldPosition = position;
      Quaternion worldRotation = rotation;
      Vector3 worldScale = lossyScale;
      bool wasActive = m_GameObject.activeInHierarchy;
      if (m_Parent != null) m_Parent.children.Remove(this);
      m_Parent = p;
      if (p != null) p.children.Add(this);
      if (worldPositionStays)
      {
        position = worldPosition;
        rotation = worldRotation;
        Vector3 parentScale = p == null ? Vector3.one : p.lossyScale;
        m_LocalScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y),
          Divide(worldScale.z, parentScale.z));
      }
      Engine.Reparented(m_GameObject, wasActive);
    }

    static float Divide(float a, float b) { return b == 0f ? a : a / b; }

    public Transform root
    {
      get
      {
        Transform t = this;
        while (t.m_Parent != null) t = t.m_Parent;
        return t;
      }
    }

    public int childCount { get { return children.Count; } }

    public Transform GetChild(int index) { return children[index]; }

    public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

    public int GetSiblingIndex() { return m_Parent == null ? Engine.RootIndex(this) : m_Parent.children.IndexOf(this); }

    public void SetSiblingIndex(int index)
    {
      // A root transform keeps its place here; Unity moves root objects within the scene's root
      // order.
      if (m_Parent == null) return;
      List<Transform> siblings = m_Parent.children;
      siblings.Remove(this);
      siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
    }

    public void SetAsFirstSibling() { SetSiblingIndex(0); }

    public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

    public void DetachChildren()
    {
      foreach (Transform child in children.ToArray()) child.SetParent(null);
    }

    public bool IsChildOf(Transform p)
    {
      for (Transform t = this; t != null; t = t.m_Parent)
      {
        if (t == p) return true;
      }
      return false;
    }

    /// <summary>A child by name, or a descendant by path ("a/b").</summary>
    public Transform Find(string n)
    {
      Transform t = this;
      foreach (string part in n.Split('/'))
      {
        Transform next = null;
        foreach (Transform child in t.children)
        {
          if (child.name == part) { next = child; break; }
        }
        if (next == null) return null;
        t = next;
      }
      return t;
    }

    public Transform FindChild(string n) { return Find(n); }

    public Vector3 localPosition
    {
      get { return m_LocalPosition; }
      set { m_LocalPosition = value; }
    }

    public Quaternion localRotation
    {
      get { return m_LocalRotation; }
      set { m_LocalRotation = value; }
    }

    public Vector3 localScale
    {
      get { return m_LocalScale; }
      set { m_LocalScale = value; }
    }

    public Vector3 localEulerAngles
    {
      get { return m_LocalRotation.eulerAngles; }
      set { m_LocalRotation = Quaternion.Euler(value); }
    }

    public Vector3 position
    {
      get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
      set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
      get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
      set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
    }

    public Vector3 eulerAngles
    {
      get { return rotation.eulerAngles; }
      set { rotation = Quaternion.Euler(value); }
    }

    public Vector3 lossyScale
    {
      get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
    }

    public Vector3 right { get { return rotation * Vector3.right; } }
    public Vector3 up { get { return rotation * Vector3.up; } }
    public Vector3 forward { get { return rotation * Vector3.forward; } }

    /// <summary>A point in this transform's space, in world space.</summary>
    public Vector3 TransformPoint(Vector3 point)
    {
      Vector3 inParent = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
      return m_Parent == null ? inParent : m_Parent.TransformPoint(inParent);
    }

    /// <summary>A world point, in this transform's space.</summary>
    public Vector3 InverseTransformPoint(Vector3 point)
    {
      Vector3 inParent = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
      Vector3 local = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
      return new Vector3(Divide(local.x, m_LocalScale.x), Divide(local.y, m_LocalScale.y), Divide(local.z, m_LocalScale.z));
    }

    public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

    public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

    public void Translate(Vector3 translation) { position += rotation * translation; }

    public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

    public void Rotate(Vector3 eulers) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers); }

    public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

    public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

    public void LookAt(Vector3 worldPosition, Vector3 worldUp)
    {
      Vector3 forward = worldPosition - position;
      if (forward.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(forward, worldUp);
    }

    public void LookAt(Transform target) { LookAt(target.position); }
  }
}
