/*
 * Deactivates its own GameObject as soon as Awake runs.
 */
using UnityEngine;

public class SpaceForPc : MonoBehaviour 
{
	void Awake()
	{
		this.gameObject.SetActive(false);
	}
}
