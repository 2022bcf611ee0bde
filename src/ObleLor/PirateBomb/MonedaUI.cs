/*
 * Animates a UI coin image by cycling through four sprites, one every 0.125 s, so a full loop
 * takes 0.5 s.
 */
using UnityEngine;

using UnityEngine.UI;


namespace ObleLor.PirateBomb
{
	public class MonedaUI : MonoBehaviour
	{
		
		
		public Sprite[] fotogramasMoneda;
		
		private Image image;
		private int fotograma;
		private float tiempoPasado;
		
		
		void Awake()
		{
			image = GetComponent<Image> ();
		}
		
		void Update()
		{
			tiempoPasado += Time.deltaTime;

			if(tiempoPasado >= 0.125f)
			{
				// Subtracting keeps the leftover time, but a long frame still advances only one
				// sprite.
				tiempoPasado -= 0.125f;
				
				fotograma++;
				// fotogramasMoneda needs at least four entries; only indices 0–3 are used.
				if(fotograma >= 4) { fotograma = 0; }

				image.sprite = fotogramasMoneda[fotograma];
			}
		}
	}
}
