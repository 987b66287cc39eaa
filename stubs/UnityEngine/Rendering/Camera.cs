// Engine stand-in: UnityEngine.Camera: an orthographic camera that holds its size and turns screen, viewport and world points into each other around its position; nothing is drawn.
using System.Linq;

namespace UnityEngine
{
  public sealed class Camera : Behaviour
  {
    public float orthographicSize { get; set; } = 5f;

    /// <summary>Width over height of the screen, which the camera fills.</summary>
    public float aspect { get { return (float)Screen.width / Screen.height; } }

    /// <summary>The first enabled camera, on an active object, tagged "MainCamera".</summary>
    public static Camera main
    {
      get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
    }

    public Vector3 ScreenToViewportPoint(Vector3 position)
    {
      return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    Vector3 ViewportToScreenPoint(Vector3 position)
    {
      return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
    }

    /// <summary>The viewport (0..1 across the screen) spans 2 * orthographicSize in height and aspect times that in width,
    /// centred on the camera; z is the distance in front of it.</summary>
    public Vector3 ViewportToWorldPoint(Vector3 position)
    {
      var local = new Vector3((position.x * 2f - 1f) * orthographicSize * aspect, (position.y * 2f - 1f) * orthographicSize, position.z);
      return transform.position + transform.rotation * local;
    }

    Vector3 WorldToViewportPoint(Vector3 position)
    {
      Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
      return new Vector3((local.x / (orthographicSize * aspect) + 1f) / 2f, (local.y / orthographicSize + 1f) / 2f, local.z);
    }

    public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

    public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
  }
}
