/*
 * Exposes the SDK build number as a fixed, read-only string.
 */
namespace AudienceNetwork
{
	public class SdkVersion
	{
		public static string Build {
			get {
				return "4.13.1";
			}
		}
	}
}
