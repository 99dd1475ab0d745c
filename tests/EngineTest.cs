using System.Threading;
using UnityEngine;
using Xunit;
using ObveZa.MonoBehaviour.WWW.Json;
using ObveZa.Scene.Main;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	// Each test starts with no objects or PlayerPrefs, beside one server stand-in.
	public class EngineTest
	{
		protected const string Url = "http://127.0.0.1:18081/";
		protected static readonly Server.GameServer server = new Server.GameServer (Url);

		public EngineTest ()
		{
			Player.Reset ();
			server.lines.Clear ();
		}

		protected static T Add<T> () where T : Component, new()
		{
			return new GameObject ("").AddComponent<T> ();
		}

		// JsonManager and SaveAndLoad, with a saved user record.
		protected static void Launch (string url = Url)
		{
			Add<JsonManager> ().url = url;
			Add<SaveAndLoad> ();
			SaveAndLoad.SetUserData (new SaveAndLoad.UserData ("Ann", "id", "JP", 3, 7));
			SaveAndLoad.SaveUserData ();
		}

		protected static void RunUntilAnswered ()
		{
			do{
				Player.Frame ();
				Thread.Sleep (5);
			}while(JsonManager.ConnectCount > 0);
		}
	}
}
