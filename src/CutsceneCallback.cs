using System;
using UnityEngine;

/// <summary>
/// Calls back when the cutscene on its object finishes; with autoDestroy the cutscene's object
/// is removed afterwards, for a cutscene made only for that one play.
/// </summary>
public class CutsceneCallback : MonoBehaviour
{
    public Action finishCallback;
    public bool autoDestroy;

    CinemaDirector.Cutscene cutscene;

    void Awake()
    {
        cutscene = GetComponent<CinemaDirector.Cutscene>();
        cutscene.CutsceneFinished += OnCutsceneFinished;
    }

    void OnDestroy()
    {
        cutscene.CutsceneFinished -= OnCutsceneFinished;
    }

    void OnCutsceneFinished(object sender, EventArgs e)
    {
        if (null != finishCallback)
        {
            finishCallback();
        }
        if (autoDestroy)
        {
            Destroy(gameObject);
        }
    }
}
