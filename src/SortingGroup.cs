using UnityEngine;

/// <summary>
/// Draws the renderers under it together, in hierarchy order from its sorting order on.
/// </summary>
public class SortingGroup : MonoBehaviour {

	public int sortingOrder;

	/// <summary>
	/// Gives the renderers under the group their order again, e.g. after a pooled object moved.
	/// </summary>
	public void ForceResetRenderingOrder() {
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++) {
			renderers[i].sortingOrder = sortingOrder + i;
		}
	}
}
