// Stand-in for the Google Analytics plugin's EventHitBuilder: holds an event's category, action, label and value.
public class EventHitBuilder
{
  internal string category = string.Empty;
  internal string action = string.Empty;
  internal string label = string.Empty;
  internal long value;

  public EventHitBuilder SetEventCategory(string eventCategory)
  {
    category = eventCategory;
    return this;
  }

  public EventHitBuilder SetEventAction(string eventAction)
  {
    action = eventAction;
    return this;
  }

  public EventHitBuilder SetEventLabel(string eventLabel)
  {
    label = eventLabel;
    return this;
  }

  public EventHitBuilder SetEventValue(long eventValue)
  {
    value = eventValue;
    return this;
  }
}
