/*
 * Plays a named cutscene prefab between two screen fades and records it as a collected memory
 * first. PlaySlideCutscene switches the audio snapshot and instantiates the prefab. It then fades
 * to the game fade-in colour, disables the game cameras and passes the Cutscene to
 * PlayResourceCutscene. When the cutscene's CutsceneCallback fires, the finish hook restores the
 * old snapshot and the cameras, fades back and then runs the caller's callback. If SkipCutscene is
 * set, the resource is missing or it has no Cutscene component, the callback runs at once, and the
 * snapshot is restored if it had already been switched.
 */
#define DEF_DISABLE_DEBUGLOG
using SolvoVik.Utilities;
using UnityEngine;

public class CinemaCutsceneController : Singleton<CinemaCutsceneController>
{
    /// <summary>
    /// When true, the memory is still recorded, but nothing plays and callback is invoked
    /// synchronously.
    /// </summary>
    public bool SkipCutscene;

    public void PlaySlideCutscene(string cutsceneName, System.Action callback, System.Action gameFadeOutCallback = null)
    {
        // Recorded before any check, so a skipped or missing cutscene still counts as collected.
        Singleton<SaveInfoManager>.Instance.AddCollectionMemory(cutsceneName);
        if (SkipCutscene)
        {
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }

        // Defaults apply when the prefab has no CutsceneTransition: black fades of 0.3 seconds
        // each.
        Color gameFadeInColor = Color.black;
        float gameFadeInDuration = 0.3f;
        float gameFadeInDelay = 0f;

        Color movieFadeInColor = Color.black;
        float movieFadeInDuration = 0.3f;

        Color movieFadeOutColor = Color.black;
        float movieFadeOutDuration = 0.3f;

        Color gameFadeOutColor = Color.black;
        float gameFadeOutDuration = 0.3f;

        // Saved so every later exit path can return to the snapshot that was active before the
        // switch to Slide.
        EnumAudioSnapShot oldSnapshot = TSRootBehaviour<AudioController>.Instance.nowSnapshot;
        TSRootBehaviour<AudioController>.Instance.ChangeSnapshot(EnumAudioSnapShot.Slide, TSRootBehaviour<AudioController>.Instance.snapshot_RoomToSlide);
        GameObject cutsceneRes = Singleton<ResourceManager>.Instance.GetCutscene(cutsceneName);
        if (null == cutsceneRes)
        {
            TSRootBehaviour<AudioController>.Instance.ChangeSnapshot(oldSnapshot, TSRootBehaviour<AudioController>.Instance.snapshot_SlideToRoom);
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }

        GameObject instance = TSUtil.Instantiate(cutsceneRes, null, true, true);
        CinemaDirector.Cutscene cut = instance.GetComponent<CinemaDirector.Cutscene>();
        if (null == cut)
        {
            Debug.LogWarning("CinemaCutsceneController GetCutscene Cutscene component Null: " + cutsceneName);
            // Destroyed here because the instance will never be played or handed on.
            Destroy(instance);
            TSRootBehaviour<AudioController>.Instance.ChangeSnapshot(oldSnapshot, TSRootBehaviour<AudioController>.Instance.snapshot_SlideToRoom);
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }

        CutsceneTransition transition = cut.GetComponent<CutsceneTransition>();
        if (null != transition)
        {
            gameFadeInColor = transition.gameFadeInColor;
            gameFadeInDuration = transition.gameFadeInTime;

            movieFadeOutColor = transition.movieFadeOutColor;
            movieFadeOutDuration = transition.movieFadeOutTime;

            movieFadeInColor = transition.movieFadeInColor;
            movieFadeInDuration = transition.movieFadeInTime;

            gameFadeOutColor = transition.gameFadeOutColor;
            gameFadeOutDuration = transition.gameFadeOutTime;
        }

        // Kept inactive so it stays hidden until PlayResourceCutscene activates it after the
        // opening fade completes.
        cut.gameObject.SetActive(false);
        TSRootBehaviour<UIRootController>.Instance.FadeToColor(gameFadeInColor, true, gameFadeInDuration, () =>
        {
            TSRootBehaviour<CameraGroupController>.Instance.EnableCameras(false);

            PlayResourceCutscene(cut,
                () =>
                {
                    Debug.Log("PlayResourceCutscene finish");
                    // Runs before the snapshot and cameras are restored and before the closing
                    // fade starts.
                    if (gameFadeOutCallback != null)
                    {
                        gameFadeOutCallback.Invoke();
                    }

                    TSRootBehaviour<AudioController>.Instance.ChangeSnapshot(oldSnapshot, TSRootBehaviour<AudioController>.Instance.snapshot_SlideToRoom);

                    TSRootBehaviour<CameraGroupController>.Instance.EnableCameras(true);

                    TSRootBehaviour<UIRootController>.Instance.FadeToColor(gameFadeOutColor, false, gameFadeOutDuration, () =>
                    {
                        if (callback != null)
                        {
                            callback.Invoke();
                        }
                    }, true);
                });
        }, true);
    }

    /// <summary>
    /// Activates the cutscene and stores callback in its CutsceneCallback. If the prefab has no
    /// CutsceneCallback, one is added and flagged autoDestroy. The hook is assigned before Play, so
    /// it is in place when playback starts.
    /// </summary>
    void PlayResourceCutscene(CinemaDirector.Cutscene cut, System.Action callback)
    {
        cut.gameObject.SetActive(true);
        CutsceneCallback cutsceneCallback = cut.gameObject.GetComponent<CutsceneCallback>();
        if (null == cutsceneCallback)
        {
            cutsceneCallback = cut.gameObject.AddComponent<CutsceneCallback>();
            cutsceneCallback.autoDestroy = true;
        }
        cutsceneCallback.finishCallback = callback;
        cut.Play();
    }
}
