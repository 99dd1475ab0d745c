/*
 * On click, asks SceneManager to go back using the inspector-set effect and isAuto.
 */
using UnityEngine;
using ObveZa.Scene.Main;

namespace ObveZa.Main
{
	public class SceneBack : UnityEngine.MonoBehaviour
	{
		public SceneManager.Effect effect;
		public bool isAuto;

		void OnClick ()
		{
			SceneManager.SceneBack (effect, isAuto);
		}
	}
}
