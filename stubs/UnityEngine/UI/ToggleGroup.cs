// Engine stand-in: UnityEngine.UI.ToggleGroup: turns the other toggles of the group off when one turns on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  public class ToggleGroup : UIBehaviour
  {
    internal readonly List<Toggle> toggles = new List<Toggle>();

    public bool allowSwitchOff { get; set; }

    public void NotifyToggleOn(Toggle toggle)
    {
      foreach (Toggle other in toggles.ToArray())
      {
        if (other != toggle) other.isOn = false;
      }
    }

    public bool AnyTogglesOn() { return toggles.Any(t => t.isOn); }
  }
}
