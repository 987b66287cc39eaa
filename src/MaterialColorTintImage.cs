/*
 * An Image whose color property is routed into its own material's _Color instead of the vertex
 * color. The first time color is set, the material is copied once. After that, the material is
 * written only when the new color differs in some channel beyond Mathf.Approximately. Animated
 * color changes reach the material through OnDidApplyAnimationProperties.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Imageのマテリアルのカラーを変更する.
/// </summary>
public class MaterialColorTintImage :
    Image
{
    private bool _isOwnMaterialCreated = false;

    // マテリアルに反映するカラー。
    private Color _materialColor;

    private void Awake()
    {
        // Seeds the stored color from the Image's serialized color, so the getter returns a
        // sensible value before any set.
        _materialColor = base.color;
    }

    /// <summary>
    /// The getter returns the stored material color; base.color, the vertex color, is never changed
    /// by this setter.
    /// </summary>
    public override Color color
    {
        get
        { return _materialColor; }

        set
        {
            if (!_isOwnMaterialCreated)
            {
                // マテリアルがコピーされていなければ、コピーして差し替える。
                material = new Material(material);
                _isOwnMaterialCreated = true;
            }

            // 新しいカラーをマテリアルに反映。
            if (SetColor(ref _materialColor, value))
            {
                _SetMaterialColor();
            }
        }
    }

    protected override void OnDidApplyAnimationProperties()
    {
        // Animation writes the base color field, which this override otherwise ignores; sending it
        // through the overridden setter pushes it into the material.
        color = base.color;
    }

    /// <summary>
    /// Assigns and returns true only if some channel differs: for example, (1,1,1,1) to (1,1,1,0.5)
    /// returns true, while setting an equal color returns false and the material is left alone.
    /// </summary>
    public static bool SetColor(ref Color currentValue, Color newValue)
    {
        if (Mathf.Approximately(currentValue.r, newValue.r) &&
            Mathf.Approximately(currentValue.g, newValue.g) &&
            Mathf.Approximately(currentValue.b, newValue.b) &&
            Mathf.Approximately(currentValue.a, newValue.a))
        {
            return false;
        }

        currentValue = newValue;
        return true;
    }

    private void _SetMaterialColor()
    {
        material.SetColor("_Color", _materialColor);
    }
}
