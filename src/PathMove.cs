/*
 * Moves the object along pathManager's points with a DOTween local path that loops forever,
 * restarting from the first point. After each loop the sprite is hidden for pathCooldown seconds
 * while the tween keeps running.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using SWS;
using SolvoVik.Utilities;

public class PathMove : MonoBehaviour
{
    public PathManager pathManager;
    [HideInInspector]
    public Tweener tweener;
    public float duration;
    public PathType pathType;
    public Ease easeType = Ease.Linear;
    public float pathCooldown;

    private SpriteRenderer render;

    void Awake()
    {
        render = GetComponent<SpriteRenderer>();
    }
    /// <summary>
    /// Relies on Awake having cached the renderer; the 10 is the path resolution passed to
    /// DOLocalPath.
    /// </summary>
    public void PlayPath()
    {
        tweener = transform.DOLocalPath(pathManager.GetPathPoints(true), duration, pathType, PathMode.Full3D, 10)
            .SetEase(easeType)
            .SetLoops(-1, LoopType.Restart)
            .OnStepComplete(() =>
            {
                if (gameObject.activeInHierarchy)
                    StartCoroutine(PathPauseAndGo(pathCooldown));
            });
    }

    private IEnumerator PathPauseAndGo(float cdTime)
    {
        render.enabled = false;
        yield return new WaitForSeconds(cdTime);
        render.enabled = true;
    }
}
