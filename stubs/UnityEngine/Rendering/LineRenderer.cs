// Engine stand-in: UnityEngine.LineRenderer: holds its points.
using System;

namespace UnityEngine
{
  /// <summary>
  /// Only stores points; Unity also draws the line.
  /// </summary>
  public sealed class LineRenderer : Renderer
  {
    Vector3[] m_Positions = new Vector3[0];

    public int positionCount
    {
      get { return m_Positions.Length; }
      set { Array.Resize(ref m_Positions, value); }
    }

    public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
  }
}
