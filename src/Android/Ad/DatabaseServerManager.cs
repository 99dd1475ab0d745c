/*
 * Starts the server's SelectAdStatus call for a device and country, with no callbacks.
 */
using ObveZa.MonoBehaviour.WWW.Json;

namespace ObveZa.Android.Ad
{
	public class DatabaseServerManager
	{
		public static void LoadAdStatusStart (string deviceId, string countryCode)
		{
			Service.SelectAdStatus (deviceId, countryCode).Start ();
		}
	}
}
