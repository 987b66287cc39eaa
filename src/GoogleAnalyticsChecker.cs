/*
 * Keeps a single instance, creates the analytics object from the default prefab as its child, and
 * exposes its GoogleAnalyticsV4 component.
 */
using UnityEngine;

public class GoogleAnalyticsChecker : MonoBehaviour {
	public static GoogleAnalyticsChecker instance = null;

	public GameObject defaultPrefab;
	public GameObject amazonUGPrefab;

	[HideInInspector]
	public GoogleAnalyticsV4 googleAnalytics;

	void Awake()
	{
		// Later copies destroy themselves, so only the first stays.
		if (null != instance)
		{
			Destroy(this.gameObject);
			return;
		}
		instance = this;

		GameObject prefab = this.defaultPrefab;
		GameObject ga = SolvoVik.Utilities.TSUtil.Instantiate(prefab, this.transform, true, true);
		ga.name = prefab.name;
		this.googleAnalytics = ga.GetComponent<GoogleAnalyticsV4>();
	}
}
