/*
 * Fades a set of sprites in or out by changing their alpha, either at once or over time with an
 * iTween value tween. The tween reports progress and completion back by method name to FadeUpdate
 * and FadeComplete. Each fade stops any running tween and replaces the stored callback, so only
 * the latest request's callback fires.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class Fader : MonoBehaviour
	{
		public delegate void FaderCallback();	
		public bool comenzarMostrado;
		public SpriteRenderer[] sprites;
		
		private FaderCallback faderCallback;
		
		
		void Awake ()
		{
			// With no sprites assigned, the object's own SpriteRenderer is used; if there is none,
			// the list stays empty and fades only run the callback.
			if(sprites.Length == 0 && transform.GetComponent<SpriteRenderer>() != null)
			{
				sprites = new SpriteRenderer[1];
				sprites[0] = transform.GetComponent<SpriteRenderer>();
			}
			
			// A time of zero applies the starting state instantly, without a tween.
			Fade(comenzarMostrado, 0.0f, 0.0f, null);
		}				
		
		public void Muestra(FaderCallback callback)
		{
			// With TiempoAnimacion at 1.0, showing takes 0.5 s and hiding takes 0.25 s.
			Fade(true, Core.TiempoAnimacion / 2.0f, 0.0f, callback);
		}
		
		public void Oculta(FaderCallback callback)
		{
			Fade(false, Core.TiempoAnimacion / 4.0f, 0.0f, callback);
		}
		
		public void Oculta(float retraso, FaderCallback callback)
		{
			Fade(false, Core.TiempoAnimacion / 4.0f, retraso, callback);
		}
		
		private void Fade(bool sentido, float tiempo, float retraso, FaderCallback callback)
		{
			faderCallback = callback;
			
			if(tiempo <= 0)
			{
				iTween.Stop(gameObject);
				// RGB is set to white on every change, so any tint on these sprites is lost.
				for(int i = 0; i < sprites.Length; i++) { sprites[i].color = new Color(1, 1, 1, sentido ? 1 : 0); }
				if(faderCallback != null) { faderCallback(); }
			}
			else
			{
				iTween.Stop(gameObject);
				// ignoretimescale keeps the fade running while Time.timeScale is 0; the direction
				// is passed along so FadeComplete can snap to the exact final alpha.
				iTween.ValueTo(gameObject, iTween.Hash("from", sentido ? 0f : 1f, "to", sentido ? 1f : 0f, "time", tiempo, 
					"delay", retraso, "ignoretimescale", true, "onupdate", "FadeUpdate", "oncompleteparams", sentido, "oncomplete", "FadeComplete"));
			}
		}
		
		private void FadeUpdate(float paso)
		{
			for(int i = 0; i < sprites.Length; i++) { sprites[i].color = new Color(1, 1, 1, paso); }
		}
		
		private void FadeComplete(bool sentido)
		{
			FadeUpdate(sentido ? 1 : 0);
			if(faderCallback != null) { faderCallback(); }
		}
	}
}
