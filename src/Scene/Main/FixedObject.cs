/*
 * Pins the chosen axes of this object's position to fixed values each frame, in local or world
 * space as isLoacal selects. Axes whose flag is off keep whatever value other code gave them.
 */
using UnityEngine;

namespace ObveZa.Scene.Main
{
	public class FixedObject : UnityEngine.MonoBehaviour
	{
		public bool isLoacal;
		public bool isX;
		public bool isY;
		public bool isZ;

		public float x;
		public float y;
		public float z;

		/// <summary>
		/// LateUpdate runs after every Update, so the pinned values override moves made earlier in
		/// the frame.
		/// </summary>
		void LateUpdate ()
		{
			if(isLoacal){

				if(isX){
					ObveZa.Basic.Transform.SetLocalPositionX(transform, x);
				}

				if(isY){
					ObveZa.Basic.Transform.SetLocalPositionY(transform, y);
				}

				if(isZ){
					ObveZa.Basic.Transform.SetLocalPositionZ(transform, z);
				}

			}else{

				if(isX){
					ObveZa.Basic.Transform.SetPositionX(transform, x);
				}

				if(isY){
					ObveZa.Basic.Transform.SetPositionY(transform, y);
				}

				if(isZ){
					ObveZa.Basic.Transform.SetPositionZ(transform, z);
				}

			}
		}
	}
}
