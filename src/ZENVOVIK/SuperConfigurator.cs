/*
 * Holds the bundle identifier as a const, so callers embed its value at compile time.
 */
namespace ZENVOVIK
{
	public class SuperConfigurator
	{
		public const string BUNDLE_IDENTIFIER = "com.example.game";
	}
}
