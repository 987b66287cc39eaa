using UnityEngine;
using System.Collections;
using DG.Tweening;
using SolvoVik.Utilities;
using System;

#if DOTWEEN_ENABLE

using Hashtable = System.Collections.Hashtable;
#endif

public class PetController : TSBaseBehaviour
{
    public float nowStayTime;

    private const float borderOffset = 1.5f;
    private const float borderMaxX = 5f;
    private const float borderMinX = -5f;

    //Walk
    [Range(0.1f, 5f)]
    public float walkSpeedMin = 3f;

    [Range(0.1f, 5f)]
    public float walkSpeedMax = 3f;

    [Range(0.1f, 5f)]
    public float walkDurationMin = 3f;

    [Range(0.1f, 5f)]
    public float walkDurationMax = 3f;

    [Range(1f, 20f)]
    public float stayDuration = 3f;

    public string useStoryId;

    public Animator animator;

    Tweener walkTw;

    bool goRight;

    private void Awake()
    {
        EventTriggerListener.Get(cacheGameObj).onClick = OnPetClick;


        //HIDE SORTING SWEnable...
        var sortings = cacheGameObj.GetComponentsInChildren<SortingGroup>();
        for (int i = 0; i < sortings.Length; i++)
        {
            sortings[i].enabled = false;
        }
    }

    private void OnDisable()
    {
        StopWalk();
    }

    static Action cachedAction;

    void FixedUpdate()
    {
        //AUTO WALK
        if (walkTw == null)
        {
            nowStayTime -= Time.fixedDeltaTime;
            if (nowStayTime <= 0)
            {
                nowStayTime = stayDuration;
                Walk();
            }
        }
        if (goRight)
        {
            if (cacheTrans.localPosition.x >= borderMaxX)
                Walk();
        }
        else if (!goRight)
        {
            if (cacheTrans.localPosition.x <= borderMinX)
                Walk();
        }
    }

    void IdleOrSit()
    {
        if (!cacheGameObj.activeInHierarchy)
            return;
        if (UnityEngine.Random.Range(0, 100) <= 50)
            animator.SetInteger("Act", 0);
        else
            animator.SetInteger("Act", 2);
    }

    void StopWalk()
    {
        if (walkTw != null)
        {
            walkTw.Kill();
            walkTw = null;
        }
    }

    public void Walk()
    {
        StopWalk();
        nowStayTime = stayDuration;

        //Random Direction
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            goRight = true;
            if (cacheTrans.localPosition.x > 0)
            {
                if (Mathf.Abs(cacheTrans.localPosition.x - borderMaxX) <= borderOffset)
                    goRight = false;
            }
        }
        else
        {
            goRight = false;
            if (cacheTrans.localPosition.x < 0)
            {
                if (Mathf.Abs(cacheTrans.localPosition.x - borderMinX) <= borderOffset)
                    goRight = true;
            }
        }

        //Duration And MoveX
        float duration = UnityEngine.Random.Range(walkDurationMin, walkDurationMax);
        float speed = UnityEngine.Random.Range(walkSpeedMin, walkSpeedMax);
        float distance = speed * duration;

        if (goRight)
            cacheTrans.localScale = new Vector3(-1f, 1f, 1f);
        else
        {
            distance = -distance;
            cacheTrans.localScale = Vector3.one;
        }
        animator.SetInteger("Act", 1);
        walkTw = cacheTrans.DOLocalMoveX(distance, duration).SetRelative(true).SetAutoKill(true).OnComplete(() =>
        {
            IdleOrSit();
            walkTw = null;
        });
    }

    void OnPetClick(GameObject obj)
    {
        //livewallpaper用
        if (walkTw == null)
            Walk();

        AnalyticManager.Instance.SendRoomPropIAP(useStoryId);

        TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;

        TSRootBehaviour<GameController>.Instance.CheckStoryProgress(useStoryId, () =>
        {
            TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
        });
    }
}
