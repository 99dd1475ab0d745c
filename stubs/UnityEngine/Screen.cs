// Stand-in for Unity's Screen and SleepTimeout.
namespace UnityEngine
{
	public static class Screen
	{
		public static int sleepTimeout = -2;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
