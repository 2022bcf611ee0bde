/*
 * Shows and hides a loading screen built from two child Faders. Showing only brings in the logo.
 * Hiding passes the delay to the logo's Oculta, asks the black background to hide from inside the
 * logo's completion callback, and then runs the caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ObleLor.PirateBomb
{
	public class PantallaCarga : MonoBehaviour
	{
		public delegate void MueveCallback ();




		Fader logoObleLor;
		Fader fondoNegro;




		//------------------------
		// UNITY
		//------------------------
		void Awake ()
		{
			logoObleLor = transform.Find ("ObleLor Logo").GetComponent<Fader> ();
			fondoNegro = transform.Find ("Fondo Negro").GetComponent<Fader> ();
		}




		//------------------------
		// MOSTRAR Y OCULTAR
		//------------------------
		public void Muestra (MueveCallback callback)
		{
			Mueve (true, callback, 0);
		}


		public void Oculta (float retraso, MueveCallback callback)
		{
			Mueve (false, callback, retraso);
		}




		//------------------------
		// MOVER
		//------------------------
		void Mueve (bool sentido, MueveCallback callback, float retraso)
		{
			// The null check sits inside each lambda, so callers may pass a null callback.
			if (sentido == true) {
				logoObleLor.Muestra (() => {
					if (callback != null) {
						callback ();
					}
				});
			} else {
				logoObleLor.Oculta (retraso, () => {
					fondoNegro.Oculta (() => {
						if (callback != null) {
							callback ();
						}
					});
				});
			}
		}
	}
}
