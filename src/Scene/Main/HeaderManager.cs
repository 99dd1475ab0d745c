/*
 * Fills the header's name and attack-count labels once, on the first LateUpdate, from the saved
 * user data. titleLabel is not set here.
 */
using UnityEngine;

namespace ObveZa.Scene.Main
{
	public class HeaderManager : UnityEngine.MonoBehaviour
	{
		public UILabel titleLabel;
		public UILabel countLabel;
		public UILabel nameLabel;

		private bool init = true;

		void LateUpdate ()
		{
			if(init){
				init = false;
				nameLabel.text = SaveAndLoad.GetUserData ().userName;
				countLabel.text = SaveAndLoad.GetUserData ().attackCount.ToString ();
			}
		}
	}
}
