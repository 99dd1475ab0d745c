// Stand-in for Unity's Application: a load only sets and prints the level's name.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			System.Console.WriteLine ("Scene: " + name);
		}
	}
}
