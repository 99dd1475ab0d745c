using System;

namespace ObveZa.MonoBehaviour.WWW.Json
{
	/// <summary>
	/// The server's reply to UpdateUserStatus.
	/// </summary>
	[Serializable]
	public class UserStatus
	{
		public string deviceId;
	}
}
