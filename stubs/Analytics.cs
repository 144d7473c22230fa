// Stand-in for Unity Analytics: each event is printed with all its data instead of being sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("[analytics] " + customEventName + " {" + string.Join(", ", eventData.Select(pair => pair.Key + ": " + pair.Value)) + "}");
		}

		public static void Transaction(string productId, decimal amount, string currency)
		{
			Console.WriteLine("[analytics] transaction " + productId + " " + amount + " " + currency);
		}
	}
}
