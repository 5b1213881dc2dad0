// Stand-in for NGUI's EventDelegate: a handler in a list that a button or tween fires.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	private Callback mCall;

	public EventDelegate(Callback call)
	{
		mCall = call;
	}

	public static void Add(List<EventDelegate> list, Callback call)
	{
		list.Add(new EventDelegate(call));
	}

	/// <summary>Calls each handler; a handler may change the list meanwhile.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
		{
			if (del.mCall != null) del.mCall();
		}
	}
}
