/*
 * Reads the device's unique id from Unity and the current region's two-letter ISO country code.
 */
using System.Globalization;
using UnityEngine;

namespace ObveZa.Android
{
	public class UserDataManager
	{
		public static string GetDeviceID ()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		public static string GetCountry ()
		{
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}
	}
}
