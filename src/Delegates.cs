/// <summary>
/// Declares callback delegate types, one parameterless and one taking a CEvent.
/// </summary>
public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);
