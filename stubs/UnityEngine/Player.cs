// The engine stand-in's player: runs the frames and sends the application messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly HashSet<Component> started = new HashSet<Component> ();

		public static void Frame (float deltaTime = .1f)
		{
			// Each frame's deltaTime is the given step, and realtimeSinceStartup sums those steps,
			// unlike Unity, which measures real time.
			Time.deltaTime = deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach(GameObject gameObject in objects.ToArray ()){
				foreach(Component component in gameObject.components.ToArray ()){
					if(gameObject.activeSelf && started.Add (component)){
						component.Call ("Start");
					}
				}
			}
			SendToAll ("Update");
			SendToAll ("LateUpdate");
		}

		public static void SendToAll (string message, params object [] args)
		{
			foreach(GameObject gameObject in objects.ToArray ()){
				if(gameObject.activeSelf){
					gameObject.SendMessage (message, args);
				}
			}
		}

		// Destroys every object and clears PlayerPrefs, for a test.
		public static void Reset ()
		{
			System.Array.ForEach (objects.ToArray (), Object.Destroy);
			started.Clear ();
			PlayerPrefs.values.Clear ();
		}
	}
}
