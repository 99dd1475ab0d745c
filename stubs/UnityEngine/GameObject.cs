// Stand-in for Unity's GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// The name is ignored in this stub, while Unity gives the new object that name.
		/// </summary>
		public GameObject (string name)
		{
			transform = new Transform { gameObject = this };
			Player.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			component.Call ("Awake");
			return component;
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		// NGUI calls OnClick this way.
		public void SendMessage (string methodName, params object [] args)
		{
			foreach(Component component in components.ToArray ()){
				component.Call (methodName, args);
			}
		}
	}
}
