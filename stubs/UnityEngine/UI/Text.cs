// Engine stand-in: UnityEngine.UI.Text: holds its text, font and size; nothing is drawn.
namespace UnityEngine.UI
{
  public class Text : MaskableGraphic
  {
    string m_Text = string.Empty;

    public virtual string text
    {
      get { return m_Text; }
      set { m_Text = value ?? string.Empty; }
    }

    public Font font { get; set; }

    public int fontSize { get; set; } = 14;
  }
}
