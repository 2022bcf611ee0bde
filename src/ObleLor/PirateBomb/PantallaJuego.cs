/*
 * Runs the play field: taps reverse the character, a fixed-rate tick raises a shared difficulty
 * and spawns enemies into lanes, coins appear alternately at top and bottom, and wave and
 * background colours are tweened. The Estado setter does most of the state work: entering Jugando
 * resets timers and difficulty and spawns the first coin, MenuTienda hides the character, and
 * Muerto clears coins. The death delegate set on the character in Start moves to Muerto, runs the
 * callback given through Muerto, counts the death and changes colour. While dead, ticks continue
 * until every lane is free, and then the state becomes MuertoEsperando.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ObleLor.PirateBomb
{
	public class PantallaJuego : MonoBehaviour
	{
		public delegate void CallbackMuerto();
		public enum EstadoJuego
		{
			MenuEsperando, // Esperando accion
			MenuTienda,    // Mostrando tienda 

			Jugando,       // Jugando
			Pausado,       // Pausado
			Muerto,        // Muerto
			MuertoEsperando, // Esperando por toque para resetear
			Animando       // Animacion movimiento
		}

		UIJuego uiJuego;
		Personaje personaje;
		Olas olas;
		Fondo fondo;

		/// <summary>
		/// GeneraEnemigo picks index 0 or 1 with even odds, so at least two prefabs are needed.
		/// </summary>
		public GameObject[] enemigos;

		/// <summary>
		/// Parallel palettes: CambiaColor indexes both with one value drawn from
		/// coloresFondo.Length.
		/// </summary>
		public Color[] coloresFondo;
		public Color[] coloresOlas;
		public Color colorFondoOrigen;
		public Color colorOlasOrigen;
		public Color colorFondoDestino;
		public Color colorOlasDestino;
		
		public EventSystem sistemaDeEventos;

		EstadoJuego estadoJuego;
		float temporizador;
		float temporizadorTick;

		/// <summary>
		/// Lane reservations; spawning only picks lanes from 1 upward, so index 0 stays unset.
		/// </summary>
		bool[] carriles;

		/// <summary>
		/// Coin end for the next spawn: 0 is the top (y 400), 1 the bottom (y -450).
		/// </summary>
		int monedaActual;
		int monedasRecogidas;

		CallbackMuerto callbackMuerto;

		void Awake()
		{
			// Children are found by exact name, so renaming one in the scene breaks this lookup.
			uiJuego = transform.Find("UI Juego").GetComponent<UIJuego>();
			
			personaje = transform.Find("Personaje").GetComponent<Personaje>();
			personaje.Juego = this;

			olas = transform.Find("Patron Olas").GetComponent<Olas>();
			
			fondo = transform.Find("Fondo").GetComponent<Fondo>();

			carriles = new bool[7];
			ResetCarriles();
		}

		void Start()
		{
			temporizador = 0;
			temporizadorTick = 0;

			Core.Dificultad = 0;

			monedaActual = 0;
			monedasRecogidas = 0;

			Estado = EstadoJuego.MenuEsperando;

			CambiaColor(Mathf.FloorToInt(Random.value * coloresFondo.Length), true);

			personaje.Muerte = delegate()
			{
				GameObject explosionObject = GameObject.Instantiate(Resources.Load("Explosion")) as GameObject;
				explosionObject.transform.parent = transform;
				explosionObject.transform.localPosition = new Vector3(personaje.transform.localPosition.x, personaje.transform.localPosition.y, -550);

				Estado = EstadoJuego.Muerto;

				if(callbackMuerto != null)
				{
					callbackMuerto();
				}
				
				Preferencias.Muertes++;
					
				// Achievement 3 is reported once deaths reach 100 while its stored flag is still
				// clear.
				if(Preferencias.Muertes >= 100 && !Preferencias.Logros[3])
				{
					GestorGooglePlay.Logro(3);
				}

				CambiaColor(Mathf.FloorToInt(Random.value * coloresFondo.Length));
			};
		}

		void Update()
		{
			// Set when a touch began, so a mouse press in the same frame is not handled a second
			// time.
			bool isPointerDown = false;

			foreach(Touch nextTouch in Input.touches)
			{
				if(nextTouch.phase == TouchPhase.Began)
				{
					Vector3 touchPosition = new Vector3(nextTouch.position.x, nextTouch.position.y, 0);

					Ray pointerRay = Camera.main.ScreenPointToRay(touchPosition);

					isPointerDown = true;

					Toque(Physics2D.GetRayIntersection(pointerRay)); 
				}
			}

			if(!isPointerDown && Input.GetMouseButtonDown(0))
			{
				Ray pointerRay = Camera.main.ScreenPointToRay(Input.mousePosition);

				isPointerDown = true;

				Toque(Physics2D.GetRayIntersection(pointerRay)); 
			}

			// Ticks go on after a death, so Tick can move the state on to MuertoEsperando.
			if(estadoJuego == EstadoJuego.Jugando || estadoJuego == EstadoJuego.Muerto)
			{
				temporizador += Time.deltaTime;
				temporizadorTick += Time.deltaTime;

				// At most one tick per frame; the surplus carries over, e.g. TiempoTick 0.1 with
				// 0.25 accumulated ticks once and leaves 0.15.
				if(temporizadorTick >= Core.TiempoTick)
				{
					temporizadorTick -= Core.TiempoTick;

					// Rises 0.003 per tick and is clamped at 1, so from 0 it takes 334 ticks to
					// reach full difficulty.
					if(Core.Dificultad < 1)
					{
						Core.Dificultad += 0.003f;

						if(Core.Dificultad > 1)
							Core.Dificultad = 1;
					}

					Tick();
				}
			}
		}

		public void Resetea()
		{
			ResetCarriles();

			personaje.transform.localPosition = new Vector3(personaje.transform.localPosition.x, -400, personaje.transform.localPosition.z);

			uiJuego.MonedasRecogidas = monedasRecogidas;

			personaje.Resetea();
		}

		public void DestruyeMonedas()
		{
			monedaActual = 0;
			monedasRecogidas = 0;

			Moneda[] monedasAntiguas = transform.GetComponentsInChildren<Moneda>();
			foreach(Moneda nextMoneda in monedasAntiguas)
			{
				nextMoneda.Desaparece();
			}
		}

		public void MonedaCogida()
		{
			monedasRecogidas++;

			// Alternates between 0 and 1, so each new coin appears at the end opposite the one
			// just collected.
			monedaActual = monedaActual == 0 ? 1 : 0;
			GeneraMoneda(monedaActual);

			uiJuego.MonedasRecogidas = monedasRecogidas;
		}

		#region PRIVADOS
		void CambiaColor(int cual)
		{
			CambiaColor(cual, false);
		}

		void CambiaColor(int cual, bool directo)
		{
			if(directo)
			{
				olas.SetColor(coloresOlas[cual]);
				fondo.SetColor(coloresFondo[cual]);
			}
			else
			{
				colorOlasOrigen = olas.GetColor();
				colorFondoOrigen = fondo.GetColor();

				colorOlasDestino = coloresOlas[cual];
				colorFondoDestino = coloresFondo[cual];

				// iTween calls the onupdate method by its name, so renaming CambiaColorUpdate
				// stops the fade.
				iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", Core.TiempoAnimacion, "onupdate", "CambiaColorUpdate"));
			}
		}

		void CambiaColorUpdate(float paso)
		{
			olas.SetColor(colorOlasDestino, colorOlasOrigen, paso);
			fondo.SetColor(colorFondoDestino, colorFondoOrigen, paso);
		}

		void Toque(RaycastHit2D hit)
		{
			if(hit.collider != null && !sistemaDeEventos.IsPointerOverGameObject())
			{
				if(hit.collider.name == "Zona Toque")
				{
					if(personaje.Estado == Personaje.EstadoPersonaje.Jugando)
					{
						Sonidos.Cambio();
						personaje.CambiaSentido();
					}
				}
			}
		}

		void Tick()
		{
			if(Estado == EstadoJuego.Jugando)
			{
				// Chance per tick is 0.1 + 0.35 × difficulty: 10% at start, 27.5% at 0.5 and 45%
				// at 1.
				if(Random.value < (0.1f + (0.35f * Core.Dificultad)))
				{
					GeneraEnemigo();
				}
			}

			// While dead, the restart wait state is entered only once every lane has been
			// released.
			if(Estado == EstadoJuego.Muerto)
			{
				int ocupados = 0;

				for(int i = 0; i < carriles.Length; i++)
				{
					if(carriles[i])
						ocupados++;
				}

				if(ocupados == 0)
				{
					Estado = EstadoJuego.MuertoEsperando;
				}
			}
		}

		void ResetCarriles()
		{
			for(int i = 0; i < carriles.Length; i++)
			{
				carriles[i] = false;
			}
		}

		void GeneraEnemigo()
		{
			int posicion = Mathf.FloorToInt(Random.value * 6) + 1;
			
			// A taken lane skips this spawn, so the chance in Tick is an upper bound.
			if(!carriles[posicion])
			{
				GameObject enemigoObject = GameObject.Instantiate(enemigos[Random.value >= 0.5f ? 0 : 1]);
				enemigoObject.name = "Enemigo";
				enemigoObject.transform.parent = transform;

				// Rows are 120 apart: lane 1 sits at y 280 and lane 6 at y -320.
				float ypos = 400 - posicion * 120;

				enemigoObject.GetComponent<Enemigo>().Posicion = posicion;

				carriles[posicion] = true;

				enemigoObject.GetComponent<Enemigo>().Velocidad = 300 + (Random.value * 200);


				if(Random.value >= 0.5f)
				{
					enemigoObject.transform.localPosition = new Vector3(-400, ypos, 4);
					enemigoObject.GetComponent<Enemigo>().Sentido = 1.0f;
				}
				else
				{
					enemigoObject.transform.localPosition = new Vector3(400, ypos, 4);
					enemigoObject.GetComponent<Enemigo>().Sentido = -1.0f;
				}

				// Frees the lane after 0.7 to 1.4 seconds, whether or not the enemy has left it.
				StartCoroutine(LiberaPosicion(posicion));
			}
		}

		System.Collections.IEnumerator LiberaPosicion(int posicion)
		{
			yield return new WaitForSeconds(0.7f + (Random.value * 0.7f));
			
			carriles[posicion] = false;
		}

		void GeneraMoneda(int cual)
		{
			GameObject monedaObject = GameObject.Instantiate(Resources.Load("Moneda")) as GameObject;
			monedaObject.GetComponent<Moneda>().Juego = this;
			monedaObject.transform.name = "Moneda";
			monedaObject.transform.parent = transform;

			monedaObject.transform.localPosition = new Vector3(0, cual == 0 ? 400 : -450, cual == 0 ? 400 : 450);
		}
		#endregion

		#region PROPIEDADES
		public EstadoJuego Estado
		{
			get { return estadoJuego; }
			// Side effects run on every assignment, even of the current value; assigning Jugando
			// twice spawns two coins.
			set
			{
				estadoJuego = value;

				if(estadoJuego == EstadoJuego.Jugando)
				{
					temporizador = 0;
					temporizadorTick = 0;

					Core.Dificultad = 0;

					personaje.Estado = Personaje.EstadoPersonaje.Jugando;

					GeneraMoneda(monedaActual);
				}

				if(estadoJuego == EstadoJuego.MenuTienda)
				{
					personaje.Estado = Personaje.EstadoPersonaje.Oculto;
				}

				if(estadoJuego == EstadoJuego.Muerto)
				{
					DestruyeMonedas();
				}
			}
		}

		public UIJuego.ModoUIJuego EstadoUIJuego
		{
			get { return uiJuego.Modo; }
			set { uiJuego.Modo = value; }
		}

		public CallbackMuerto Muerto
		{
			set { callbackMuerto = value; }
		}

		public float Temporizador
		{
			get { return temporizador; }
		}
		#endregion
	}
}
