/*
 * A single static flag, INSTANT_DESCRIPTIONS, that starts false and is shared by the whole
 * process.
 */
namespace ZENVOVIK
{
	public class MainDefines
	{
		public static bool INSTANT_DESCRIPTIONS = false;
	}
}
