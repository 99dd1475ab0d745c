/*
 * Builds JsonOperations for four server calls, each named after the path added to JsonManager's
 * url and carrying its arguments as text form fields. Nothing is sent until the caller calls
 * Start, which needs JsonManager.Instance. Only UpdateUserStatus and InsertUserAction pass
 * callbacks through, so the login and ad status answers run no code.
 */
using System;
using UnityEngine;

namespace ObveZa.MonoBehaviour.WWW.Json
{
	/// <summary>
	/// The server's calls: each fills a form with its values and returns the operation unstarted.
	/// </summary>
	public class Service
	{
		public static JsonOperation UpdateUserStatus (Action success, Action failure, string deviceId, string countryCode, string userName, int applicationVersion)
		{
			return new JsonOperation ("UpdateUserStatus", Form ("deviceId", deviceId, "countryCode", countryCode, "userName", userName, "applicationVersion", applicationVersion), success, failure);
		}

		public static JsonOperation InsertUserAction (Action success, Action failure, string deviceId, int count1, int count2, int count3, int count4, int count5, int count6, int count7, int applicationVersion)
		{
			return new JsonOperation ("InsertUserAction", Form ("deviceId", deviceId, "count1", count1, "count2", count2, "count3", count3, "count4", count4, "count5", count5, "count6", count6, "count7", count7, "applicationVersion", applicationVersion), success, failure);
		}

		public static JsonOperation InsertUserLogin (string deviceId, int seconds)
		{
			return new JsonOperation ("InsertUserLogin", Form ("deviceId", deviceId, "seconds", seconds), null, null);
		}

		public static JsonOperation SelectAdStatus (string deviceId, string countryCode)
		{
			return new JsonOperation ("SelectAdStatus", Form ("deviceId", deviceId, "countryCode", countryCode), null, null);
		}

		// fields holds each field's name followed by its value.
		static WWWForm Form (params object [] fields)
		{
			WWWForm form = new WWWForm ();
			// Fields come in name, value pairs: an odd count leaves the last name without a value,
			// so fields[i + 1] throws, and a name that is not a string makes the cast throw.
			for(int i = 0; i < fields.Length; i += 2){
				// An int such as 3 becomes "3", and a null value becomes an empty string.
				form.AddField ((string)fields [i], Convert.ToString (fields [i + 1]));
			}
			return form;
		}
	}
}
