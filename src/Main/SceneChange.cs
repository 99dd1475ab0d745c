/*
 * On click, asks SceneManager to switch to the inspector-set scene using the chosen effect.
 */
using UnityEngine;
using ObveZa.Scene.Main;

namespace ObveZa.Main
{
	public class SceneChange : UnityEngine.MonoBehaviour
	{
		public SceneManager.Scene scene;
		public SceneManager.Effect effect;

		void OnClick ()
		{
			SceneManager.SceneChange (scene, effect);
		}
	}
}
