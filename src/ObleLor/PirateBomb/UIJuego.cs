/*
 * Drives the in-game HUD: the live score text plus the final, accumulated and best score panels,
 * slid between layouts for each ModoUIJuego. Setting Modo records the destination. For the
 * end-of-game menu it first commits the shown score to preferences, achievements, analytics and
 * the leaderboard, then animates. PonModoUpdate places elements from a 0 to 1 step using both the
 * current and destination modes, and PonModoComplete adopts the destination.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObleLor.PirateBomb
{
	public class UIJuego : MonoBehaviour
	{
		public enum ModoUIJuego { TodoOculto, MenuNormal, Jugando, MenuFinPartida, Tienda };
		
		
		Text textoPuntos;
		Text textoPuntuacionFinal;
		Text textoPuntuacionAcumulada;
		Text textoPuntuacionMaxima;
		RectTransform textoPuntosRectTransform;
		RectTransform textoPuntuacionFinalRectTransform;
		RectTransform textoPuntuacionAcumuladaRectTransform;
		RectTransform textoPuntuacionMaximaRectTransform;

		/// <summary>
		/// The current mode changes only when a transition completes, so during a tween Modo still
		/// reports the previous mode.
		/// </summary>
		ModoUIJuego modoUIJuegoActual;
		ModoUIJuego modoUIJuegoDestino;




		//------------------------
		// UNITY
		//------------------------
		void Awake ()
		{
			textoPuntos = transform.Find ("Puntuacion").GetComponent<Text> ();
			textoPuntosRectTransform = textoPuntos.GetComponent<RectTransform> ();

			textoPuntuacionFinalRectTransform = transform.Find ("Puntuacion Final").GetComponent<RectTransform> ();
			textoPuntuacionFinal = textoPuntuacionFinalRectTransform.transform.Find ("Puntuacion Final Texto").GetComponent<Text> ();

			textoPuntuacionAcumuladaRectTransform = transform.Find ("Puntuacion Acumulada").GetComponent<RectTransform> ();
			textoPuntuacionAcumulada = textoPuntuacionAcumuladaRectTransform.transform.Find ("Puntuacion Acumulada Texto").GetComponent<Text> ();

			textoPuntuacionMaximaRectTransform = transform.Find ("Puntuacion Maxima").GetComponent<RectTransform> ();
			textoPuntuacionMaxima = textoPuntuacionMaximaRectTransform.transform.Find ("Puntuacion Maxima Texto").GetComponent<Text> ();
		}
		
		
		void Start ()
		{
			PonModo (ModoUIJuego.TodoOculto, true);
		}




		//------------------------
		// MODO
		//------------------------
		void PonModo (ModoUIJuego modoUI, bool directo)
		{
			modoUIJuegoDestino = modoUI;
			
			
			
			
			
			if (modoUI == ModoUIJuego.MenuFinPartida || modoUI == ModoUIJuego.MenuNormal) {
				if (modoUI == ModoUIJuego.MenuFinPartida) {
					// The score is read back from the displayed text, so MonedasRecogidas must
					// have written an integer there; int.Parse throws otherwise.
					int puntuacion = int.Parse (textoPuntos.text);

					Preferencias.PuntuacionAcumulada += puntuacion;
					Preferencias.PuntuacionTotal += puntuacion;
					
					if (Preferencias.PuntuacionTotal >= 500 && Preferencias.Logros [2] == false) {
						GestorGooglePlay.Logro (2);
					}

					if (puntuacion > Preferencias.PuntuacionMaxima) {
						Preferencias.PuntuacionMaxima = puntuacion;
						Sonidos.NuevoRecord ();
					}

					textoPuntuacionFinal.text = puntuacion.ToString ();

					GestorGameAnalytics.FinPartida (puntuacion);

					if (puntuacion == 0 && Preferencias.Logros [0] == false) {
						GestorGooglePlay.Logro (0);
					}

					if (puntuacion >= 25 && Preferencias.Logros [1] == false) {
						GestorGooglePlay.Logro (1);
					}

					// Saved after the record and achievement checks, so a new best score and the
					// achievements just confirmed are stored together with the added points.
					Preferencias.Guarda ();

					if (Preferencias.GoogleLogueado == true) {
						GestorGooglePlay.NuevaPuntuacion (puntuacion, GestorGooglePlay.RankingGeneral, 
							(resultado) => {});
					}
				}

				textoPuntuacionMaxima.text = Preferencias.PuntuacionMaxima.ToString ();
				textoPuntuacionAcumulada.text = Preferencias.PuntuacionAcumulada.ToString ();
			}
			
			
			if (directo == true) {
				PonModoComplete ();
			} else {
				// Tweens 0 to 1 over a third of Core.TiempoAnimacion, ignoring time scale, calling
				// PonModoUpdate each frame and PonModoComplete at the end.
				iTween.ValueTo (gameObject, iTween.Hash 
				                ("from", 0f, "to", 1f
				 , "ignoretimescale", true
				 , "time", (Core.TiempoAnimacion / 3f)
				                , "onupdate", "PonModoUpdate", "oncomplete", "PonModoComplete"
				                ));
			}
		}
		
		
		void PonModoUpdate (float paso)
		{
			// Each factor is paso when the destination shows that group and 1 - paso when it hides
			// it, so one formula animates both ways. For example, at paso 0.25 heading to Jugando
			// gives 0.25, and heading elsewhere gives 0.75.
			float pasoMenuJugar = modoUIJuegoDestino == ModoUIJuego.Jugando ? paso : 1 - paso;
			float pasoMenu = modoUIJuegoDestino == ModoUIJuego.MenuFinPartida || modoUIJuegoDestino == ModoUIJuego.MenuNormal ? paso : 1 - paso;
			
			if (modoUIJuegoActual != ModoUIJuego.TodoOculto &&
			    modoUIJuegoDestino != ModoUIJuego.Tienda && modoUIJuegoActual != ModoUIJuego.Tienda) {
				textoPuntosRectTransform.anchoredPosition = new Vector2 (textoPuntosRectTransform.anchoredPosition.x, 170 - 200 * pasoMenuJugar);
			}
			
			if (modoUIJuegoDestino != ModoUIJuego.MenuNormal || modoUIJuegoActual != ModoUIJuego.TodoOculto) {
				if (modoUIJuegoDestino != ModoUIJuego.Jugando || modoUIJuegoActual != ModoUIJuego.MenuNormal) {
					if (modoUIJuegoActual != ModoUIJuego.Tienda || modoUIJuegoDestino != ModoUIJuego.MenuNormal) {
						if (modoUIJuegoActual != ModoUIJuego.MenuNormal || modoUIJuegoDestino != ModoUIJuego.Tienda) {
							textoPuntuacionFinalRectTransform.anchoredPosition = new Vector3 (textoPuntuacionFinalRectTransform.anchoredPosition.x, 700 - 700 * pasoMenu);
						}
					}
				}
			}

			float posicionY = -135;
			if (modoUIJuegoDestino == ModoUIJuego.MenuNormal || modoUIJuegoActual == ModoUIJuego.MenuNormal) {
				posicionY = -75;
			}

			// At pasoMenu 1 the accumulated panel sits at x -150 and the best panel at 150; at 0
			// they are off screen at -600 and 600.
			textoPuntuacionAcumuladaRectTransform.anchoredPosition = new Vector3 (-600 + 450 * pasoMenu, posicionY);
			textoPuntuacionMaximaRectTransform.anchoredPosition = new Vector3 (600 - 450 * pasoMenu, posicionY);
		}
		
		
		void PonModoComplete ()
		{
			PonModoUpdate (1);
			
			modoUIJuegoActual = modoUIJuegoDestino;
		}


		public int MonedasRecogidas {
			set {
				textoPuntos.text = value.ToString ();
			}
		}


		public ModoUIJuego Modo {
			get {
				return modoUIJuegoActual;
			}
			set {
				PonModo (value, false);
			}
		}
	}
}
