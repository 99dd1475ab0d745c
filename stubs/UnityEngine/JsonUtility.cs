// Stand-in for Unity's JsonUtility: public fields as JSON, over System.Text.Json.
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj)
		{
			return JsonSerializer.Serialize (obj, options);
		}

		public static T FromJson<T> (string json)
		{
			return JsonSerializer.Deserialize<T> (json, options);
		}
	}
}
