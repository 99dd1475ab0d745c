using System.Collections.Generic;
using ObveZa.MonoBehaviour.Singleton;

namespace ObveZa.MonoBehaviour.WWW.Json
{
	public class JsonManager : DontDestroySingleton<JsonManager>
	{
		// The server's base address; each call's name is added to it.
		public string url;

		internal readonly List<JsonOperation> operations = new List<JsonOperation> ();

		// Operations started and not yet answered.
		public static int ConnectCount
		{
			get { return Instance == null ? 0 : Instance.operations.Count; }
		}

		void Update ()
		{
			// Each answered operation leaves the count before its callback runs.
			foreach(JsonOperation operation in operations.FindAll (operation => operation.www.isDone)){
				operations.Remove (operation);
				operation.Answer ();
			}
		}
	}
}
