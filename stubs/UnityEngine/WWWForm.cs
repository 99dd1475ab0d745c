// Stand-in for Unity's WWWForm.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A repeated name overwrites here; Unity's WWWForm keeps both.
	/// </summary>
	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string> ();

		public void AddField (string fieldName, string value)
		{
			fields [fieldName] = value;
		}
	}
}
