// Stand-in for Simple Waypoint System's PathManager: holds the path's waypoints and returns their positions.
using UnityEngine;

namespace SWS
{
  public class PathManager : MonoBehaviour
  {
    public Transform[] waypoints;

    /// <summary>The waypoints' positions in order: local positions when local is true, else world positions.</summary>
    public Vector3[] GetPathPoints(bool local)
    {
      var points = new Vector3[waypoints.Length];
      for (int i = 0; i < waypoints.Length; i++) points[i] = local ? waypoints[i].localPosition : waypoints[i].position;
      return points;
    }
  }
}
