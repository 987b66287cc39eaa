// The start's commands, typed one a line on standard input, turned into input for the engine; `screen` stands in for
// the renderer and prints what shows text or takes a click.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
  /// <summary>Runs one command; returns the unscaled time until which the next command waits.</summary>
  public static float Run(string line)
  {
    string[] words = line.Trim().Split(new[] { ' ' }, 2);
    string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
    string[] args = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    try {
      switch (words[0])
      {
        case "": break;
        case "click":
          GameObject target = FindClickable(argument);
          if (target == null) Console.WriteLine("no active object to click: " + argument);
          else HostInput.Click(target);
          break;
        case "key":
          HostInput.Press(args[0], args.Length > 1 ? Number(args[1]) : 0f);
          break;
        case "axis":
          HostInput.SetAxis(args[0], Number(args[1]), args.Length > 2 ? Number(args[2]) : 0f);
          break;
        case "type":
          HostInput.Type(argument);
          break;
        case "wait":
          return Time.unscaledTime + Number(argument);
        case "screen":
          Console.Write(Screen());
          break;
        case "pause":
          // The app goes to the background and comes back, as the phone's home button sends it.
          Engine.Pause(true);
          Engine.Pause(false);
          break;
        case "quit":
          Application.Quit();
          break;
        default:
          Console.WriteLine("unknown command: " + words[0]);
          break;
      }
    }
    catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidOperationException) {
      Console.WriteLine(words[0] + ": " + e.Message);
    }
    return Time.unscaledTime;
  }

  static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

  /// <summary>The active object of that name, or whose path ends with it ("shop/closeBtn"), that takes a click; the latest made when several do,
  /// or the N-th of them in the order `screen` prints them when a whole number N follows the name ("btnBuy 2").</summary>
  public static GameObject FindClickable(string name)
  {
    int space = name.LastIndexOf(' '), nth;
    if (space < 0 || !int.TryParse(name.Substring(space + 1), NumberStyles.None, CultureInfo.InvariantCulture, out nth)) nth = -1;
    else name = name.Substring(0, space).TrimEnd();
    var found = new List<GameObject>();
    foreach (GameObject go in Objects())
    {
      if ((go.name == name || PathOf(go).EndsWith("/" + name)) && ExecuteEvents.GetEventHandler<IPointerClickHandler>(go) != null) found.Add(go);
    }
    return nth < 0 ? found.LastOrDefault() : found.ElementAtOrDefault(nth - 1);
  }

  /// <summary>The active objects that show text or take a click, in the order they are drawn, one a line.</summary>
  public static string Screen()
  {
    var text = new StringBuilder();
    foreach (GameObject go in Objects())
    {
      Text label = go.GetComponent<Text>();
      TextMesh mesh = go.GetComponent<TextMesh>();
      string shown = label != null && label.enabled ? label.text : mesh != null ? mesh.text : null;
      if (go.GetComponents<IPointerClickHandler>().Length > 0) text.AppendLine("[" + go.name + "]");
      if (!string.IsNullOrEmpty(shown)) text.AppendLine(go.name + ": " + shown.Replace("\n", " / "));
    }
    return text.ToString();
  }

  /// <summary>Every active object, depth first in sibling order, roots in the order they were made.</summary>
  static IEnumerable<GameObject> Objects()
  {
    var roots = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).ToList();
    var stack = new Stack<Transform>(Enumerable.Reverse(roots));
    while (stack.Count > 0)
    {
      Transform t = stack.Pop();
      if (!t.gameObject.activeInHierarchy) continue;
      yield return t.gameObject;
      for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
    }
  }

  static string PathOf(GameObject go)
  {
    string path = go.name;
    for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
    return "/" + path;
  }
}
