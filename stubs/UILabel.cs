// Stand-in for NGUI's UILabel.
public class UILabel : UnityEngine.MonoBehaviour
{
	public string text;
}
