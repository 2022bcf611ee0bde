/*
 * Alternates the logo Image between frames 0 and 1 of fotogramasLogo every twelfth of a second,
 * carrying leftover time forward so the rate stays even.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ObleLor.PirateBomb
{
	public class LogoJuego : MonoBehaviour
	{
		public Sprite[] fotogramasLogo;
		Image image;
		int fotograma;
		float tiempoPasado;




		void Awake ()
		{
			image = GetComponent<Image> ();
		}


		void Update ()
		{
			tiempoPasado += Time.deltaTime;
			if (tiempoPasado >= (1f / 12)) {
				tiempoPasado -= (1f / 12);
				fotograma = fotograma == 0 ? 1 : 0;
				image.sprite = fotogramasLogo [fotograma];
			}
		}
	}
}
