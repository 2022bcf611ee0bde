// Stand-in for the analytics service's SDK (see README.md): design events are printed, not sent.
using System;

namespace GA.API
{
	public static class Design
	{
		public static void NewEvent(string eventName)
		{
			Console.WriteLine("analytics: " + eventName);
		}

		public static void NewEvent(string eventName, float eventValue)
		{
			Console.WriteLine("analytics: " + eventName + " " + eventValue);
		}
	}
}
