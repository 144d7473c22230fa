// Stand-in for the IronSource rewarded video ads: a video is always available, and showing one
// prints that it was shown.
using System;

public class IronSource
{
	static readonly IronSource s_Agent = new IronSource();

	public static IronSource Agent
	{
		get { return s_Agent; }
	}

	public bool isRewardedVideoAvailable()
	{
		return true;
	}

	public void showRewardedVideo()
	{
		Console.WriteLine("[ad] rewarded video shown");
	}
}
