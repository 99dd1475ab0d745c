// Stand-in for Unity's Time: the player advances it each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float realtimeSinceStartup { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
