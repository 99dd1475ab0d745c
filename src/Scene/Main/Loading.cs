using System.Collections.Generic;
using UnityEngine;
using ObveZa.Basic;
using ObveZa.MonoBehaviour.Singleton;
using ObveZa.MonoBehaviour.WWW.Json;

namespace ObveZa.Scene.Main
{
	/// <summary>
	/// Two sources show the indicator: On/Off calls counted in executeCount, and any open
	/// JsonManager connection, which AutoLoading counts there as one more On.
	/// </summary>
	public class Loading : DontDestroySingleton<Loading>
	{
		public enum Stateus
		{
			Off,
			On,
		}
		public const float AnimationTime = .5f;

		public UISprite sprite;
		public List<float> phase;
		public GameObject child;
		public bool isFade;
		public float FadeSpeed = .5f;

		float initTime;
		float countTime;
		int phaseCount;
		int executeCount;
		public float fadeSpeed;
		Stateus status;

		void Start ()
		{
			
		}

		void OnEnable ()
		{
		}

		void Update ()
		{
			// AutoLoading runs first so that a new connection shows the hidden child again, as On
			// does through Init; nothing else animates while hidden.
			AutoLoading ();

			if(child == null || !child.activeSelf){
				return;
			}

			PhaseUp ();

			Fade ();

			Finish ();
		}

		void Init ()
		{
			initTime = Time.realtimeSinceStartup;

			phaseCount = 0;
			fadeSpeed = 0;

			if(child != null){
				child.SetActive (true);
			}

			if(!Collection.IsNullOrEmpty(phase) && sprite != null){
				sprite.fillAmount = phase [phaseCount];
				if(isFade){
					sprite.alpha = 0;
				}else{
					sprite.alpha = 1;
				}
			}
		}

		void PhaseUp ()
		{
			if(sprite == null){
				return;
			}

			if(Time.realtimeSinceStartup - initTime >= AnimationTime){
				initTime = Time.realtimeSinceStartup;
				phaseCount++;
				// Wraps so the fill amounts in phase cycle, one step every AnimationTime seconds
				// of real time.
				if(phaseCount >= phase.Count){
					phaseCount = 0;
				}

				sprite.fillAmount = phase [phaseCount];
			}
		}

		void AutoLoading ()
		{
			switch(status){

			case Stateus.Off:
				if(JsonManager.ConnectCount > 0){
					status = Stateus.On;
					Init ();
					executeCount++;
				}
				break;
			case Stateus.On:

				if(JsonManager.ConnectCount <= 0){
					status = Stateus.Off;
					Off ();
				}

				break;
			}
		}

		public static bool On ()
		{
			if(Instance == null){
				return false;
			}

			// Only the first nested On starts the native indicator and resets the animation; later
			// calls just add to the count.
			if(Instance.executeCount == 0){

				// init
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.DontShow);
				Handheld.StartActivityIndicator ();

				Instance.Init ();

				Instance.child.SetActive (true);
			}

			Instance.executeCount++;
			return true;
		}

		public static bool Off ()
		{
			if(Instance == null){
				return false;
			}

			// Clamped at zero so an extra Off cannot leave a negative count that a later On would
			// fail to lift.
			Instance.executeCount--;
			if(Instance.executeCount <= 0){
				Instance.executeCount = 0;
			}
			return true;
		}

		public void Finish ()
		{
			// Stays shown while any On is unmatched, an open connection among them, and while a
			// fade-out is still running.
			if(Instance.executeCount > 0){
				return;
			}

			if(isFade && fadeSpeed > 0){
				return;
			}

			Instance.executeCount = 0;
			Instance.child.SetActive (false);

			Handheld.StopActivityIndicator ();
		}

		void Fade ()
		{
			if(!isFade || sprite == null){
				return;
			}

			// fadeSpeed counts up to FadeSpeed while shown and back down to zero after the count
			// drops, so alpha = fadeSpeed / FadeSpeed; with FadeSpeed 0.5 and 0.25 elapsed, alpha
			// is 0.5.
			if(Instance.executeCount > 0 && fadeSpeed < FadeSpeed){

				fadeSpeed += Time.deltaTime;

				if(FadeSpeed < fadeSpeed){
					fadeSpeed = FadeSpeed;
				}

				sprite.alpha = fadeSpeed / FadeSpeed;

			}else if(Instance.executeCount <= 0 && fadeSpeed > 0){

				fadeSpeed -= Time.deltaTime;

				if(fadeSpeed <= 0){
					fadeSpeed = 0;
					sprite.alpha = fadeSpeed;
				}else{
					sprite.alpha = fadeSpeed / FadeSpeed;
				}
			}
		}
	}
}
