namespace ObveZa.MonoBehaviour.Singleton
{
	/// <summary>
	/// Keeps the first instance of T over scene loads; a later duplicate destroys its own object.
	/// </summary>
	public class DontDestroySingleton<T> : UnityEngine.MonoBehaviour where T : DontDestroySingleton<T>
	{
		public static T Instance { get; private set; }

		protected void Awake ()
		{
			if(Instance == null){
				Instance = (T)this;
				DontDestroyOnLoad (gameObject);
			}else{
				Destroy (gameObject);
			}
		}
	}
}
