using UnityEngine;

/// <summary>
/// The fades around a cutscene: into and out of the game, and into and out of the movie.
/// </summary>
public class CutsceneTransition : MonoBehaviour
{
    public Color gameFadeInColor = Color.black;
    public float gameFadeInTime = 0.3f;
    public Color movieFadeInColor = Color.black;
    public float movieFadeInTime = 0.3f;
    public Color movieFadeOutColor = Color.black;
    public float movieFadeOutTime = 0.3f;
    public Color gameFadeOutColor = Color.black;
    public float gameFadeOutTime = 0.3f;
}
