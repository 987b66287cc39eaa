// Engine stand-in: UnityEngine.UI.Graphic and MaskableGraphic: a UI element's color and material; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  [RequireComponent(typeof(RectTransform))]
  public abstract class Graphic : UIBehaviour
  {
    static Material s_DefaultUI;
    Color m_Color = Color.white;
    Material m_Material;

    /// <summary>The material of a graphic that has none of its own: a blank placeholder, as Resources gives for art that no file holds.</summary>
    public static Material defaultGraphicMaterial
    {
      get
      {
        if (s_DefaultUI == null) s_DefaultUI = Resources.Load<Material>("Default UI Material");
        return s_DefaultUI;
      }
    }

    public virtual Color color
    {
      get { return m_Color; }
      set { m_Color = value; }
    }

    public virtual Material material
    {
      get { return m_Material != null ? m_Material : defaultGraphicMaterial; }
      set { m_Material = value; }
    }

    public bool raycastTarget { get; set; } = true;

    public RectTransform rectTransform { get { return transform as RectTransform; } }
  }

  public abstract class MaskableGraphic : Graphic
  {
  }
}
