// Stand-in for Unity's Component.
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		// Calls the message's most derived method, private or not, as Unity does.
		internal void Call (string message, params object [] args)
		{
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
