// Stand-in for Unity's Transform: a position relative to a parent, without rotation or scale.
namespace UnityEngine
{
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}
}
