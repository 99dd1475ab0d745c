// Stand-in for NGUI's UISprite.
public class UISprite : UnityEngine.MonoBehaviour
{
	public float alpha = 1;
	public float fillAmount = 1;
}
