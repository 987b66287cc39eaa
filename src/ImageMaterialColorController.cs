/*
 * Gives a group of UI Images one shared copy of a material and writes a serialized color into that
 * copy's _Color every frame. Awake takes the first image's color and builds the copy. Update
 * applies the color, and OnDestroy frees the copy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Imageのマテリアルのカラーを管理する.
/// </summary>
public class ImageMaterialColorController : MonoBehaviour
{
    [SerializeField]
    private List<Image> _targets;
    private Material _sharedMaterial;

    [SerializeField]
    private Color _color = Color.white;

    private void Awake()
    {
        // With no targets no material is created, and Update returns early on every frame after
        // that.
        if (_targets.Count == 0)
        {
            return;
        }

        // The first image's vertex color replaces the serialized color, so the value set in the
        // inspector is overwritten at startup.
        _color = _targets[0].color;

        _SyncMaterial(_targets);
    }

    private void _SyncMaterial(List<Image> syncImages)
    {
        // Copying the first image's material, rather than editing it directly, keeps every other
        // user of the original material unchanged.
        _sharedMaterial = new Material(syncImages[0].material);
        foreach (var image in syncImages)
        {
            image.material = _sharedMaterial;
        }
    }

    private void OnDestroy()
    {
        // The copy made in _SyncMaterial belongs to this component, so it goes with it.
        Destroy(_sharedMaterial);
    }

    private void Update()
    {
        if (_sharedMaterial == null)
        {
            return;
        }

        _sharedMaterial.SetColor("_Color", _color);
    }
}
