using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lock-on mark over a star, taken from UIRootController's lock pool: it follows the star while
/// locked and goes back to the pool (inactive) when the lock ends. It shows the lock colour once the
/// star can be scanned.
/// </summary>
public class UILockBase : TSBaseBehaviour
{
	public Image lockImg;

	private Transform target;

	public void EffectLock(bool isLock, Transform lockTrans)
	{
		target = isLock ? lockTrans : null;
		if (isLock)
		{
			SetDefColor();
			LateUpdate();
		}
		cacheGameObj.SetActive(isLock);
	}

	public void SetLockColor()
	{
		lockImg.color = TSRootBehaviour<GameDataController>.Instance.lockColor;
	}

	public void SetDefColor()
	{
		lockImg.color = Color.white;
	}

	private void LateUpdate()
	{
		if (null != target)
		{
			cacheTrans.position = target.position;
		}
	}
}
