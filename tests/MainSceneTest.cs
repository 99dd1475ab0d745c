/*
 * Drives SceneManager, MainManager, Loading and the button components frame by frame, with
 * Player.Frame given chosen time steps and clicks sent as OnClick messages. The constructor adds a
 * clear fade sprite and sets sleepTimeout to 0, so a test can see whether start-up changed either.
 * FadeTime is .5, so with a clear sprite one .5 second frame of a FadeOut makes it opaque and
 * loads the next scene, and the next frame clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ObveZa.Main;
using ObveZa.MonoBehaviour.WWW.Json;
using ObveZa.Scene.Main;

namespace Tests
{
	public class MainSceneTest : EngineTest
	{
		readonly UISprite fade;

		public MainSceneTest ()
		{
			fade = Add<UISprite> ();
			fade.alpha = Screen.sleepTimeout = 0;
			Add<SceneManager> ().fadeSprite = fade;
		}

		static void Click (Component button, string scene)
		{
			button.gameObject.SendMessage ("OnClick");
			Assert.Equal (scene, Application.loadedLevelName);
		}

		[Fact]
		public void StartUpFadesOutOfMainOnly ()
		{
			Application.LoadLevel ("Endless");
			Add<MainManager> ();
			// A second MainManager is expected to destroy its own object, which then compares
			// equal to null through the == of the Object stub.
			Assert.True (Add<MainManager> ().gameObject == null);
			Player.Frame (1);
			Assert.Equal (("Endless", 0), (Application.loadedLevelName, Screen.sleepTimeout));

			UnityEngine.Object.Destroy (MainManager.Instance.gameObject);
			Application.LoadLevel ("Main");
			Add<MainManager> ().startScene = SceneManager.Scene.Title;
			Player.Frame (.5f);
			Assert.Equal (("Title", 1f), (Application.loadedLevelName, fade.alpha));
			Player.Frame (.5f);
			Assert.Equal ((0f, -1), (fade.alpha, Screen.sleepTimeout));
		}

		[Fact]
		public void ButtonsChangeAndGoBack ()
		{
			Application.LoadLevel ("Title");
			SceneBack back = Add<SceneBack> ();
			SceneChange change = Add<SceneChange> ();
			change.scene = SceneManager.Scene.Endless;
			Click (back, "Title");
			Click (change, "Endless");
			Click (back, "Title");
			change.effect = SceneManager.Effect.FadeOut;
			Click (change, "Title");
			Player.Frame (.5f);
			Player.Frame (.5f);
			back.isAuto = true;
			// Back pops the entry pushed by the FadeOut click, and with isAuto it reuses that
			// FadeOut, so Endless stays until the next .5 second frame loads Title.
			Click (back, "Endless");
			Player.Frame (.5f);
			Assert.Equal ("Title", Application.loadedLevelName);
		}

		[Fact]
		public void FixedObjectPinsTheCheckedAxes ()
		{
			Transform parent = new GameObject ("").transform;
			parent.position = new Vector3 (10, 10, 10);
			FixedObject local = Add<FixedObject> ();
			FixedObject world = Add<FixedObject> ();
			local.isLoacal = local.isX = world.isY = true;
			local.x = world.y = 2;
			local.transform.parent = world.transform.parent = parent;
			local.transform.localPosition = world.transform.localPosition = new Vector3 (5, 5, 5);
			Player.Frame ();
			// Expected: local keeps its local (5, 5, 5) but with x pinned to 2, while world sits
			// at parent (10, 10, 10) plus (5, 5, 5) with y pinned to 2, giving (15, 2, 15).
			Assert.Equal ((new Vector3 (2, 5, 5), new Vector3 (15, 2, 15)), (local.transform.localPosition, world.transform.position));
		}

		[Fact]
		public void LoadingShowsWhileHeld ()
		{
			Loading loading = Add<Loading> ();
			loading.child = new GameObject ("");
			loading.child.SetActive (false);
			loading.sprite = loading.child.AddComponent<UISprite> ();
			loading.phase = new List<float> { .5f, 1 };
			loading.isFade = true;
			void Frame (float deltaTime, float fillAmount, float alpha, bool shown)
			{
				Player.Frame (deltaTime);
				Assert.Equal ((fillAmount, alpha, shown), (loading.sprite.fillAmount, loading.sprite.alpha, loading.child.activeSelf));
			}

			// Two On calls need two Off calls before the child hides; alpha is expected to move .5
			// each quarter second, up while held and down after the last Off.
			Loading.On ();
			Loading.On ();
			Frame (.25f, .5f, .5f, true);
			Frame (.25f, 1, 1, true);
			Loading.Off ();
			Frame (.5f, .5f, 1, true);
			Loading.Off ();
			Frame (.25f, .5f, .5f, true);
			Frame (.25f, 1, 0, false);

			// An open connection alone shows it too, until it is answered.
			Add<JsonManager> ().url = Url;
			Service.InsertUserLogin ("id", 1).Start ();
			Frame (.25f, .5f, .5f, true);
			RunUntilAnswered ();
			Player.Frame (.5f);
			Assert.False (loading.child.activeSelf);
		}
	}
}
