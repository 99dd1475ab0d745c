using System;
using UnityEngine;

namespace ObveZa.MonoBehaviour.WWW.Json
{
	/// <summary>
	/// One call to the server: Start posts its form to JsonManager's url plus the call's name.
	/// </summary>
	public class JsonOperation
	{
		readonly string name;
		readonly WWWForm form;
		readonly Action success;
		readonly Action failure;
		internal UnityEngine.WWW www;

		public JsonOperation (string name, WWWForm form, Action success, Action failure)
		{
			this.name = name;
			this.form = form;
			this.success = success;
			this.failure = failure;
		}

		public void Start ()
		{
			www = new UnityEngine.WWW (JsonManager.Instance.url + name, form);
			JsonManager.Instance.operations.Add (this);
		}

		public T GetJson<T> ()
		{
			return JsonUtility.FromJson<T> (www.text);
		}

		// Runs success when the server answered and failure otherwise; either may be null.
		internal void Answer ()
		{
			Action callback = string.IsNullOrEmpty (www.error) ? success : failure;
			callback?.Invoke ();
		}
	}
}
