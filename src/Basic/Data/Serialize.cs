using UnityEngine;

namespace ObveZa.Basic.Data
{
	/// <summary>
	/// Values kept as JSON text in PlayerPrefs; Commit writes them to storage.
	/// </summary>
	public class Serialize
	{
		public static void Save<T> (string key, T value)
		{
			PlayerPrefs.SetString (key, JsonUtility.ToJson (value));
		}

		public static T Load<T> (string key)
		{
			if(!PlayerPrefs.HasKey (key)){
				return default (T);
			}

			return JsonUtility.FromJson<T> (PlayerPrefs.GetString (key));
		}

		public static void Commit ()
		{
			PlayerPrefs.Save ();
		}
	}
}
