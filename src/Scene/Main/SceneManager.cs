using System;
using System.Collections.Generic;
using UnityEngine;
using ObveZa.MonoBehaviour.Singleton;

namespace ObveZa.Scene.Main
{
	public class SceneManager : DontDestroySingleton<SceneManager>
	{
		public enum Scene
		{
			Main,
			Title,
			Endless,
		}

		public enum Effect
		{
			None,
			FadeOut,
		}

		public const float FadeTime = .5f;

		// FadeOut turns this full-screen sprite opaque before the load and clear after it.
		public UISprite fadeSprite;

		// Each scene left, with the effect it was left with.
		readonly Stack<(Scene, Effect)> history = new Stack<(Scene, Effect)> ();
		Scene nextScene;
		int fade;

		public static void SceneChange (Scene scene, Effect effect)
		{
			Instance.history.Push ((Enum.Parse<Scene> (Application.loadedLevelName), effect));
			Instance.Load (scene, effect);
		}

		public static void SceneBack (Effect effect, bool isAuto)
		{
			if(Instance.history.Count > 0){
				// With isAuto the effect that the scene was left with is used instead.
				(Scene scene, Effect left) = Instance.history.Pop ();
				Instance.Load (scene, isAuto ? left : effect);
			}
		}

		void Load (Scene scene, Effect effect)
		{
			if(effect == Effect.None){
				Application.LoadLevel (scene.ToString ());
			}else{
				nextScene = scene;
				fade = 1;
			}
		}

		void Update ()
		{
			if(fade != 0){
				fadeSprite.alpha = Math.Clamp (fadeSprite.alpha + fade * Time.deltaTime / FadeTime, 0, 1);
				if(fade > 0 && fadeSprite.alpha == 1){
					Application.LoadLevel (nextScene.ToString ());
					fade = -1;
				}else if(fade < 0 && fadeSprite.alpha == 0){
					fade = 0;
				}
			}
		}
	}
}
