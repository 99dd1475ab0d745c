// Stand-in for Unity's Handheld and its indicator styles: nothing is shown.
namespace UnityEngine
{
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
		}

		public static void StopActivityIndicator ()
		{
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		DontShow,
	}
}
