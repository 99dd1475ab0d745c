// Stand-in for Unity's WWW: a real HTTP POST of a form.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient ();
		readonly Task<string> task;

		public WWW (string url, WWWForm form)
		{
			task = client.PostAsync (url, new FormUrlEncodedContent (form.fields)).ContinueWith (post => post.Result.EnsureSuccessStatusCode ().Content.ReadAsStringAsync ()).Unwrap ();
		}

		public bool isDone
		{
			get { return task.IsCompleted; }
		}

		public string error
		{
			// The error text is the .NET exception's message, not Unity's own wording.
			get { return task.IsFaulted ? task.Exception.GetBaseException ().Message : null; }
		}

		public string text
		{
			get { return task.IsCompletedSuccessfully ? task.Result : ""; }
		}
	}
}
