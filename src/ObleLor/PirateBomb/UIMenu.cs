/*
 * Runs the main menu. It slides the logo and the play, Google Play and unlocks buttons between the
 * layouts of each ModoUIMenu, slides the sound button separately, and forwards clicks to callbacks
 * the owner sets. Start places the starting mode directly and only then wires the listeners.
 * PonModo records the destination and one completion callback, then tweens a step through
 * MoverUpdate. MoverComplete snaps to step 1, adopts the destination and runs the callback.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace ObleLor.PirateBomb
{
	public class UIMenu : MonoBehaviour
	{
		public enum ModoUIMenu { TodoOculto, MenuNormal, MenuFinPartida, Tienda };

		public delegate void CallbackBoton ();

		public delegate void CallbackMover ();

		Button botonJugar;
		Button botonGooglePlay;
		Button botonDesbloqueos;
		BotonSonidoUI botonSonido;
		RectTransform logoRectTransform;
		RectTransform botonJugarRectTransform;
		RectTransform botonGooglePlayRectTransform;
		RectTransform botonDesbloqueosRectTransform;
		RectTransform botonSonidoRectTransform;

		public ModoUIMenu modoComienzo;
		public Sprite spriteGPGLogIn;
		public Sprite spriteGPGLogInPress;
		public Sprite spriteGPGRanking;
		public Sprite spriteGPGRankingPress;

		CallbackBoton callbackJugar;
		CallbackBoton callbackGooglePlay;
		CallbackBoton callbackDesbloqueos;
		CallbackMover callbackMover;
		ModoUIMenu modoActual;
		ModoUIMenu modoDestino;




		//------------------------
		// UNITY
		//------------------------
		void Awake ()
		{
			botonJugar = transform.Find ("Boton Jugar").GetComponent<Button> ();
			botonGooglePlay = transform.Find ("Boton Google Play").GetComponent<Button> ();
			botonDesbloqueos = transform.Find ("Boton Desbloqueos").GetComponent<Button> ();
			botonSonido = transform.Find ("Boton Sonido").GetComponent<BotonSonidoUI> ();

			logoRectTransform = transform.Find ("Logo Juego").GetComponent<RectTransform> ();
			botonJugarRectTransform = transform.Find ("Boton Jugar").GetComponent<RectTransform> ();
			botonGooglePlayRectTransform = transform.Find ("Boton Google Play").GetComponent<RectTransform> ();
			botonDesbloqueosRectTransform = transform.Find ("Boton Desbloqueos").GetComponent<RectTransform> ();
			botonSonidoRectTransform = transform.Find ("Boton Sonido").GetComponent<RectTransform> ();
		}




		void Start ()
		{
			PonModo (modoComienzo, true, null);
			
			ConfiguraAcciones ();
		}




		//------------------------
		// MODO
		//------------------------
		public void PonModo (ModoUIMenu destino, CallbackMover callback)
		{
			PonModo (destino, false, callback);
		}


		public void PonModo (ModoUIMenu destino, bool directo, CallbackMover callback)
		{
			modoDestino = destino;
			// Only one pending callback is held, so a new PonModo before the previous tween ends
			// replaces it.
			callbackMover = callback;
			
			if (directo == true) {
				// A direct placement still runs the callback, synchronously, through
				// MoverComplete.
				MoverComplete (1);
			} else {
				iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f
				, "time", (Core.TiempoAnimacion / 3f)
				, "onupdate", "MoverUpdate", "oncomplete", "MoverComplete", "oncompleteparams", 1f));
			}
		}




		public void MuestraBotonSonido (bool sentido)
		{
			MoverBotonSonido (sentido);
		}




		void MoverUpdate (float paso)
		{
			float pasoMenuPrincipal;
			float pasoBotonJugar;
			float pasoBotonGooglePlay;
			float pasoBotonDesbloqueos;
			
			if (modoDestino == ModoUIMenu.TodoOculto) {
				pasoBotonJugar = 1 - paso;
				pasoBotonGooglePlay = 1 - paso;
				pasoBotonDesbloqueos = 1 - paso;
				pasoMenuPrincipal = 1 - paso;
			} else if (modoDestino == ModoUIMenu.Tienda) {
				pasoBotonJugar = 1 - paso;
				pasoBotonGooglePlay = 1 - paso;
				pasoBotonDesbloqueos = 1 - paso;
				pasoMenuPrincipal = paso;
			} else {
				pasoBotonJugar = paso;
				pasoBotonGooglePlay = paso;
				pasoBotonDesbloqueos = paso;
				pasoMenuPrincipal = paso;
			}
			
			// The logo is left alone when moving between a menu mode and Tienda in either
			// direction, since both layouts show it. Otherwise it slides from y 840 (hidden) to
			// 240 (shown).
			if (modoActual != ModoUIMenu.MenuNormal && modoActual != ModoUIMenu.MenuFinPartida ||
			    modoDestino != ModoUIMenu.Tienda) {
				if (modoActual != ModoUIMenu.Tienda
				    || (modoDestino != ModoUIMenu.MenuNormal && modoDestino != ModoUIMenu.MenuFinPartida)) {
					logoRectTransform.anchoredPosition = new Vector2 (logoRectTransform.anchoredPosition.x, 840 - 600 * pasoMenuPrincipal);
				}
			}
			
			// At step 1 the play button sits at y -250, Google Play at x -150 and unlocks at x
			// 150; at step 0 they are at -720, -600 and 600.
			botonJugarRectTransform.anchoredPosition = new Vector2 (botonJugarRectTransform.anchoredPosition.x, -720 + 470 * pasoBotonJugar);
			botonGooglePlayRectTransform.anchoredPosition = new Vector2 (-600 + 450 * pasoBotonGooglePlay, botonGooglePlayRectTransform.anchoredPosition.y);
			botonDesbloqueosRectTransform.anchoredPosition = new Vector2 (600 - 450 * pasoBotonDesbloqueos, botonDesbloqueosRectTransform.anchoredPosition.y);
		}
		
		
		void MoverComplete (float paso)
		{
			MoverUpdate (paso);
			
			modoActual = modoDestino;
			if (callbackMover != null) {
				callbackMover ();
			}
		}




		/// <summary>
		/// Each click plays the pop sound even when no callback has been set.
		/// </summary>
		void ConfiguraAcciones ()
		{
			botonJugar.onClick.AddListener (() => {
				Sonidos.Pop ();
				if (callbackJugar != null) {
					callbackJugar ();
				}
			});
			
			botonGooglePlay.onClick.AddListener (() => {
				Sonidos.Pop ();
				if (callbackGooglePlay != null) {
					callbackGooglePlay ();
				}
			});
			
			botonDesbloqueos.onClick.AddListener (() => {
				Sonidos.Pop ();
				if (callbackDesbloqueos != null) {
					callbackDesbloqueos ();
				}
			});
			
			// The callback gets the state from before the toggle and stores it as the sound
			// preference, so Estado stays the inverse of that preference. For example, with sound
			// on Estado is false; a click stores false and sets Estado to true.
			botonSonido.Click = (estado) => {
				Sonidos.Pop ();

				botonSonido.Estado = !botonSonido.Estado;
				Preferencias.Sonido = estado;
			};
		}




		//------------------------
		// EVENTOS
		//------------------------
		void MoverBotonSonido (bool sentido)
		{
			// Showing tweens 0 to 1 and hiding tweens 1 to 0, so the button moves from x 150 to
			// -50 when shown and back when hidden.
			iTween.ValueTo (gameObject, iTween.Hash ("from", sentido == false ? 1f : 0f, "to", sentido == false ? 0f : 1f
				, "time", (Core.TiempoAnimacion / 3f)
			, "onupdate", "MoverBotonSonidoUpdate", "oncomplete", "MoverBotonSonidoComplete", "oncompleteparams", sentido));
		}
		
		
		void MoverBotonSonidoUpdate (float paso)
		{
			botonSonidoRectTransform.anchoredPosition = new Vector2 (150 - 200 * paso, botonSonidoRectTransform.anchoredPosition.y);
		}
		
		
		void MoverBotonSonidoComplete (bool sentido)
		{
			// The bool passed through oncompleteparams snaps the button to its exact end position.
			MoverBotonSonidoUpdate (sentido == true ? 1 : 0);
		}




		//------------------------
		// ACCESORS Y MUTATORS
		//------------------------
		public CallbackBoton Jugar {
			set {
				callbackJugar = value;
			}
		}


		public CallbackBoton GooglePlay {
			set {
				callbackGooglePlay = value;
			}
		}


		public CallbackBoton Desbloqueos {
			set {
				callbackDesbloqueos = value;
			}
		}


		/// <summary>
		/// True shows the ranking sprites and false the log-in sprites; pressed uses the Press
		/// variant, and highlighted and disabled use the plain one.
		/// </summary>
		public bool ModoGooglePlay {
			set {
				botonGooglePlay.GetComponent<Image> ().sprite = value == true ? spriteGPGRanking : spriteGPGLogIn;

				SpriteState estadoColor = new SpriteState ();
				estadoColor.highlightedSprite = value == true ? spriteGPGRanking : spriteGPGLogIn;
				estadoColor.disabledSprite = value == true ? spriteGPGRanking : spriteGPGLogIn;
				estadoColor.pressedSprite = value == true ? spriteGPGRankingPress : spriteGPGLogInPress;
				botonGooglePlay.spriteState = estadoColor;
			}
		}
	}
}
