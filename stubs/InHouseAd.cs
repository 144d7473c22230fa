// Stand-in for the in-house ad service: a request is printed instead of being sent.
using System;

namespace SolveDor.Ad
{
	public class InHouseAd
	{
		public static readonly InHouseAd Instance = new InHouseAd();

		public void SendAdRequest()
		{
			Console.WriteLine("[ad] in-house ad requested");
		}
	}
}
