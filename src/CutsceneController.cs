using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a list of cutscenes that stay in the scene and plays one of them by index.
/// </summary>
public class CutsceneController : MonoBehaviour
{
    public List<CinemaDirector.Cutscene> cutscenes = new List<CinemaDirector.Cutscene>();

    /// <summary>
    /// The cutscene shows while it plays and hides again when it finishes, before the callback.
    /// </summary>
    public void PlayCutscene(int index, Action callback)
    {
        CinemaDirector.Cutscene cut = cutscenes[index];
        cut.gameObject.SetActive(true);
        CutsceneCallback cutsceneCallback = cut.GetComponent<CutsceneCallback>();
        if (null == cutsceneCallback)
        {
            cutsceneCallback = cut.gameObject.AddComponent<CutsceneCallback>();
        }
        cutsceneCallback.finishCallback = () =>
        {
            cut.gameObject.SetActive(false);
            if (null != callback)
            {
                callback();
            }
        };
        cut.Play();
    }
}
