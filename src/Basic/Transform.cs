/*
 * Replaces one coordinate of a Unity transform's world or local position by building a whole new
 * Vector3 from the other two current values, since a position read from a transform is a copy
 * whose fields cannot be set in place. The class shares its name with Unity's Transform, so each
 * parameter names UnityEngine.Transform in full.
 */
using UnityEngine;

namespace ObveZa.Basic
{
	/// <summary>
	/// Each method sets one axis of the position and keeps the other two.
	/// </summary>
	public class Transform
	{
		/// <summary>
		/// With a parent, the local position is what actually changes.
		/// </summary>
		public static void SetPositionX (UnityEngine.Transform transform, float x)
		{
			transform.position = new Vector3 (x, transform.position.y, transform.position.z);
		}

		public static void SetPositionY (UnityEngine.Transform transform, float y)
		{
			transform.position = new Vector3 (transform.position.x, y, transform.position.z);
		}

		public static void SetPositionZ (UnityEngine.Transform transform, float z)
		{
			transform.position = new Vector3 (transform.position.x, transform.position.y, z);
		}

		public static void SetLocalPositionX (UnityEngine.Transform transform, float x)
		{
			transform.localPosition = new Vector3 (x, transform.localPosition.y, transform.localPosition.z);
		}

		public static void SetLocalPositionY (UnityEngine.Transform transform, float y)
		{
			transform.localPosition = new Vector3 (transform.localPosition.x, y, transform.localPosition.z);
		}

		public static void SetLocalPositionZ (UnityEngine.Transform transform, float z)
		{
			transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, z);
		}
	}
}
