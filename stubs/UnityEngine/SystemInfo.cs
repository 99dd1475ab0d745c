// Stand-in for Unity's SystemInfo: the machine's name serves as its device id.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return System.Environment.MachineName; }
		}
	}
}
