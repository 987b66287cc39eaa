/*
 * Draws an ellipse with the LineRenderer on the same object. Start fetches the renderer and calls
 * ResetPoints, which can also be run from the context menu and which lays out segments + 1 local
 * points scaled by the two radii.
 */
using UnityEngine;

namespace SolvoVik.Utilities.Art
{
    [RequireComponent(typeof(LineRenderer))]
    public class LineRendererCircle : MonoBehaviour
    {
        public LineRenderer line;
        public int segments;
        public float xradius;
        public float yradius;

        void Start()
        {
            line = gameObject.GetComponent<LineRenderer>();
            ResetPoints();
        }
        [ContextMenu("ResetPoints")]
        public void ResetPoints()
        {
            float x;
            float y;
            float z = 0f;
            float angle = 20f;

            line.positionCount = (segments + 1);

            // Angles start at 20 degrees. With segments 4 they are 20, 110, 200, 290 and 380, so
            // the extra point repeats the first and closes the loop.
            for (int i = 0; i < (segments + 1); i++)
            {
                x = Mathf.Sin(Mathf.Deg2Rad * angle) * xradius;
                y = Mathf.Cos(Mathf.Deg2Rad * angle) * yradius;

                line.SetPosition(i, new Vector3(x, y, z));

                angle += (360f / segments);
            }
        }
    }
}
