/*
 * Decides whether its star carries the lock-on marker. On each distance update inside sqrLockDis,
 * CheckLock asks GameController to make this star the lock target when there is no target or this
 * star is nearer, then takes a marker from the UI pool. While locked, UpdateLock tints the marker.
 * Leaving the range, or StarBase.End, calls UnLock, which releases the marker and tells
 * GameController.
 */
using SolvoVik;
using SolvoVik.Utilities;
using UnityEngine;

public class StarLockController : MonoBehaviour
{
    /// <summary>
    /// Last squared distance seen, compared against the current target's value to pick the nearer
    /// star.
    /// </summary>
    private float dis;
    private Transform cacheTrans;

    private UILockBase lockBase;

    private StarBase parentBase;

    private void Awake()
    {
        cacheTrans = transform;
        parentBase = GetComponentInParent<StarBase>();
    }

    public void CheckLock(float sqrDis)
    {
        // Stars of Background type never lock.
        if (EnumStarType.Background == parentBase.starGoogleData.starType)
        {
            return;
        }

        dis = sqrDis;
        if (GameDataController.Instance.sqrLockDis >= sqrDis)
        {
            // A marker that is missing or deactivated counts as not locked, so a fresh lock is
            // attempted.
            if (null == lockBase || false == lockBase.cacheGameObj.activeSelf)
            {
                //락온 이펙트가 잡히지 않았다면 결정 시도
                if (null == GameController.Instance.lockTarget || GameController.Instance.lockTarget.starLockCtrl.dis > dis)
                {
                    if (true == GameController.Instance.SetNewLockTarget(parentBase))
                    {
                        lockBase = UIRootController.Instance.uiLockPool.GetPoolObject().GetComponent<UILockBase>();
                        lockBase.EffectLock(true, cacheTrans);
                    }
                }
            }
            else
            {
                UpdateLock();
            }
        }
        else
        {
            UnLock();
        }
    }

    public void UnLock()
    {
        if (null != lockBase)
        {
            lockBase.EffectLock(false, cacheTrans);
            lockBase = null;

            GameController.Instance.CheckUnLockTarget(parentBase);
        }
    }

    private void UpdateLock()
    {
        // The lock colour is shown only when CheckLockCoolDown passes and the star is not yet
        // scanned.
        if (GameController.Instance.CheckLockCoolDown(parentBase) && !parentBase.CheckScanned() )
        {
            lockBase.SetLockColor();
        }
        else
        {
            lockBase.SetDefColor();
        }
    }
}
