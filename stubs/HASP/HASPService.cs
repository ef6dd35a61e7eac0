// Stand-in for the USB dongle (HASP key) service, written from this project's calls.
// It reports that no key is attached: no feature is present, the key id is empty and no key is blacklisted.
// Compiled into the program (it uses the program's HASP.EclipseFeatures).
namespace HASP
{
	public static class HASPService
	{
		public static string KeyID
		{
			get { return string.Empty; }
		}

		public static bool KeyHasFeature(EclipseFeatures feature)
		{
			return false;
		}

		public static bool IsKeyBlacklisted()
		{
			return false;
		}
	}
}
