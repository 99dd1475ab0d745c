// Stand-in for Unity's Object: a destroyed object compares equal to null.
namespace UnityEngine
{
	public class Object
	{
		bool destroyed;

		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if(obj is GameObject gameObject){
				Player.objects.Remove (gameObject);
				gameObject.components.ForEach (component => component.destroyed = true);
			}
		}

		// Scene loads destroy nothing here.
		public static void DontDestroyOnLoad (Object target)
		{
		}

		public static bool operator == (Object a, Object b)
		{
			return (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}
	}
}
