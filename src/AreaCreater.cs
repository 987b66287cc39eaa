using UnityEngine;

/// <summary>
/// The space editor's tool for making the areas of the star field (an editor-side helper of
/// SpaceEditor; nothing of it runs in the game).
/// </summary>
public class AreaCreater : MonoBehaviour
{
}
