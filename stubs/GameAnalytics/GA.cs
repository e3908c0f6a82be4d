// Stand-in for the GameAnalytics add-on: a design event prints "event: NAME VALUE".
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName, float eventValue) { Engine.Print("event: " + eventName + " " + eventValue); }
		}
	}
}
