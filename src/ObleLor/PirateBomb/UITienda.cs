/*
 * Runs the bomb shop: browsing characters left and right, unlocking them with accumulated points,
 * and selecting an unlocked one, while the controls and the bomb animation slide in and out.
 * CambiaBomba keeps DefinicionPersonajes.PersonajeActual in range and refreshes the name, tint,
 * price and animator trigger. The animando flag blocks browsing and repeat presses during a
 * purchase and clears when the coin countdown tween completes. mostrado records the shown state
 * after each slide.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ObleLor.PirateBomb
{
	public class UITienda : MonoBehaviour
	{
		public delegate void CallbackBoton ();
		
		public bool comenzarMostrado;

		Button botonIzquierda;
		Button botonDerecha;
		Text textoNombre;
		Animator animacionBomba;
		BotonSeleccionarUI botonSeleccionar;
		Text monedasDisponibles;
		RectTransform botonIzquierdaRectTransform;
		RectTransform botonDerechaRectTransform;
		RectTransform textoNombreRectTransform;
		RectTransform botonSeleccionarRectTransform;
		RectTransform monedasDisponiblesRectTransform;
		CallbackBoton callbackVolver;
		bool mostrado;
		bool animando;




		//------------------------
		// UNITY
		//------------------------
		void Awake ()
		{
			botonIzquierda = transform.Find ("Boton Izquierda").GetComponent<Button> ();
			botonDerecha = transform.Find ("Boton Derecha").GetComponent<Button> ();
			textoNombre = transform.Find ("Nombre Bomba").GetComponent<Text> ();
			animacionBomba = transform.parent.Find ("Tienda Bomba").GetComponent<Animator> ();
			botonSeleccionar = transform.Find ("Boton Seleccionar").GetComponent<BotonSeleccionarUI> ();
			monedasDisponibles = transform.Find ("Monedas Disponibles").Find ("Monedas Disponibles Texto").GetComponent<Text> ();

			botonIzquierdaRectTransform = botonIzquierda.GetComponent<RectTransform> ();
			botonDerechaRectTransform = botonDerecha.GetComponent<RectTransform> ();
			textoNombreRectTransform = textoNombre.GetComponent<RectTransform> ();
			botonSeleccionarRectTransform = botonSeleccionar.GetComponent<RectTransform> ();
			monedasDisponiblesRectTransform = monedasDisponibles.transform.parent.GetComponent<RectTransform> ();

			animando = false;
		}
		
		
		void Start ()
		{
			// Places the shop directly in its starting state; when it starts shown, Mover also
			// refreshes the current bomb and the coin count.
			Mover (comenzarMostrado, true);

			textoNombre.text = DefinicionPersonajes.Instancia.personajesNombre [DefinicionPersonajes.PersonajeActual];
			animacionBomba.SetTrigger ("Bomba 1");
			
			
			botonIzquierda.onClick.AddListener (() => {
				Sonidos.Pop ();
				
				CambiaBomba (-1);
			});
			
			botonDerecha.onClick.AddListener (() => {
				Sonidos.Pop ();
				
				CambiaBomba (1);
			});


			botonSeleccionar.GetComponent<Button>().onClick.AddListener (() => {
				if (animando == false)
				{
					animando = true;

					// An unlocked bomb is chosen as it is: preferences are saved, the flag is
					// cleared and the Volver callback runs.
					if (DefinicionPersonajes.PersonajesDesbloqueados [DefinicionPersonajes.PersonajeActual] == true)
					{
						Sonidos.Pop ();

						Preferencias.Guarda ();

						animando = false;

						GestorGameAnalytics.BombaSeleccionada(DefinicionPersonajes.PersonajesNombre [DefinicionPersonajes.PersonajeActual]);

						if (callbackVolver != null)
						{
							callbackVolver ();
						}
					}
					else if (Preferencias.PuntuacionAcumulada >= DefinicionPersonajes.PersonajesPrecio [DefinicionPersonajes.PersonajeActual])
					{
						// The unlock is recorded now, but the points are deducted and saved only
						// in MonedasGastaComplete, and animando stays true until then.
						Sonidos.MonedasGastadas ();

						DefinicionPersonajes.PersonajesDesbloqueados [DefinicionPersonajes.PersonajeActual] = true;
						// Step 0 passes the animando guard, so the button switches to its unlocked
						// look at once.
						CambiaBomba (0);

						iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f
						   , "time", 0.5f
						, "onupdate", "MonedasGastaUpdate", "oncomplete", "MonedasGastaComplete"));

						// Achievement 4 checks characters 0 to 4 by index.
						if (DefinicionPersonajes.PersonajesDesbloqueados [0] == true 
						    && DefinicionPersonajes.PersonajesDesbloqueados [1] == true
						    && DefinicionPersonajes.PersonajesDesbloqueados [2] == true
						    && DefinicionPersonajes.PersonajesDesbloqueados [3] == true
						    && DefinicionPersonajes.PersonajesDesbloqueados [4] == true
						    && Preferencias.Logros [4] == false) {
							GestorGooglePlay.Logro (4);
						}

						GestorGameAnalytics.BombaDesbloqueada(DefinicionPersonajes.PersonajesNombre [DefinicionPersonajes.PersonajeActual]);
					}
					else
					{
						// Without enough points nothing changes apart from clearing the flag.
						Sonidos.Pop ();

						Debug.Log ("No tienes pelas! Payo!");
						animando = false;
					}
				}
			});
		}




		//------------------------
		// MOSTRAR Y OCULTAR
		//------------------------
		public void Mostrar ()
		{
			Mover (true, false);
		}


		public void Ocultar ()
		{
			Mover (false, false);
		}




		//------------------------
		// MOVER
		//------------------------
		void Mover (bool sentido, bool directo)
		{
			// Showing refreshes the bomb and coin text before sliding, so the content is current
			// when it appears.
			if (sentido == true) {
				CambiaBomba (0);
				monedasDisponibles.text = Preferencias.PuntuacionAcumulada.ToString ();
			}
			
			if (directo == true) {
				MoverComplete (sentido == true ? 1 : 0);
			} else if ((sentido == true && mostrado == false) || (mostrado == true && sentido == false)) {
				// A tween starts only when the state actually changes, judged by mostrado, which
				// changes only when a tween completes.
				iTween.ValueTo (gameObject, iTween.Hash ("from", sentido == false ? 1f : 0f, "to", sentido == false ? 0f : 1f
				, "time", (Core.TiempoAnimacion / 3f)
				, "onupdate", "MoverUpdate", "oncomplete", "MoverComplete", "oncompleteparams", (sentido == true ? 1f : 0f)));
			}
		}
		
		
		void MoverUpdate (float paso)
		{
			// At step 1 the bomb is at y -220, the right button at x 150, the left at -150, the
			// name at y -100, select at y -380 and the coin panel at y 0. Step 0 moves each one
			// off screen.
			animacionBomba.transform.localPosition = new Vector3 (animacionBomba.transform.localPosition.x, -800 + 580 * paso, animacionBomba.transform.localPosition.z);
			botonDerechaRectTransform.anchoredPosition = new Vector2 (550 - 400 * paso, botonDerechaRectTransform.anchoredPosition.y);
			botonIzquierdaRectTransform.anchoredPosition = new Vector2 (-550 + 400 * paso, botonIzquierdaRectTransform.anchoredPosition.y);
			textoNombreRectTransform.anchoredPosition = new Vector2 (textoNombreRectTransform.anchoredPosition.x, 800 - 900 * paso);
			botonSeleccionarRectTransform.anchoredPosition = new Vector2 (botonSeleccionarRectTransform.anchoredPosition.x, -780 + 400 * paso);
			monedasDisponiblesRectTransform.anchoredPosition = new Vector2 (botonSeleccionarRectTransform.anchoredPosition.x, 750 - 750 * paso);
		}
		
		
		void MoverComplete (float paso)
		{
			MoverUpdate (paso);
			
			mostrado = paso > 0 ? true : false;
		}




		//------------------------
		// ACCIONES
		//------------------------
		void CambiaBomba (int sentido)
		{
			// Browsing is blocked during a purchase, but step 0 always runs so refreshes still
			// work. The index wraps: with five names, 4 + 1 becomes 0 and 0 - 1 becomes 4.
			if (animando == false || sentido == 0) {
				DefinicionPersonajes.PersonajeActual += sentido;
				if (DefinicionPersonajes.PersonajeActual >= DefinicionPersonajes.Instancia.personajesNombre.Length) {
					DefinicionPersonajes.PersonajeActual = 0;
				}
				if (DefinicionPersonajes.PersonajeActual < 0) {
					DefinicionPersonajes.PersonajeActual = DefinicionPersonajes.Instancia.personajesNombre.Length - 1;
				}
				
				// Unlocked bombs draw untinted with price 0 and the select label; locked ones get
				// the tint and show their price.
				if (DefinicionPersonajes.PersonajesDesbloqueados [DefinicionPersonajes.PersonajeActual] == true) {
					animacionBomba.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
					textoNombre.color = new Color (1, 1, 1, 1);
					botonSeleccionar.Precio = 0;
					botonSeleccionar.Desbloqueado = true;
				} else {
					animacionBomba.GetComponent<SpriteRenderer> ().color = new Color (0.898f, 0.349f, 0.49f, 1);
					textoNombre.color = new Color (0.898f, 0.349f, 0.49f, 1);
					botonSeleccionar.Precio = DefinicionPersonajes.PersonajesPrecio [DefinicionPersonajes.PersonajeActual];
					botonSeleccionar.Desbloqueado = false;
				}
				
				textoNombre.text = DefinicionPersonajes.Instancia.personajesNombre [DefinicionPersonajes.PersonajeActual];
				// Triggers are numbered from 1, so index 2 fires "Bomba 3".
				animacionBomba.SetTrigger ("Bomba " + (DefinicionPersonajes.PersonajeActual + 1));
			}
		}
		
		
		void MonedasGastaUpdate (float paso)
		{
			// Counts the display down from the stored points by the price: 120 points with price
			// 50 at paso 0.5 shows 95. PersonajeActual cannot change mid-tween because browsing is
			// blocked while animando is set.
			float puntuacionTemporal = Preferencias.PuntuacionAcumulada - DefinicionPersonajes.PersonajesPrecio [DefinicionPersonajes.PersonajeActual] * paso;

			monedasDisponibles.text = (Mathf.RoundToInt (puntuacionTemporal)).ToString ();
		}
		
		
		void MonedasGastaComplete ()
		{
			// The price is taken from the points only here, and the save runs after that
			// deduction.
			Preferencias.PuntuacionAcumulada -= DefinicionPersonajes.PersonajesPrecio [DefinicionPersonajes.PersonajeActual];

			Preferencias.Guarda ();

			monedasDisponibles.text = Preferencias.PuntuacionAcumulada.ToString ();
			
			animando = false;
		}




		//------------------------
		// ACCESORS Y MUTATORS
		//------------------------
		public CallbackBoton Volver {
			set {
				callbackVolver = value;
			}
		}
	}
}
