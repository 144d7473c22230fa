using ZENVOVIK;

namespace ValriVel
{
	public class StreamVideo
	{
		public static event System.Action<int, RewardedVideoType> OnVideoFinished;
	}
}
