/*
 * Persistent singleton that only acts when the game starts in the Main scene. It then fades to
 * startScene and keeps the screen from sleeping.
 */
using UnityEngine;
using ObveZa.MonoBehaviour.Singleton;

namespace ObveZa.Scene.Main
{
	public class MainManager : DontDestroySingleton<MainManager>
	{
		public SceneManager.Scene startScene;

		void Awake ()
		{
			base.Awake ();
		}

		void Start ()
		{
			if(Application.loadedLevelName == SceneManager.Scene.Main.ToString ()){
				SceneManager.SceneChange (startScene, SceneManager.Effect.FadeOut);
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
			}
		}

	}
}
