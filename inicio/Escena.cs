/*
 * Lays out the whole game scene in code and returns the EngineHost that will run it. Construye
 * makes the root objects first (camera, event system, sounds, character list, ad manager), then
 * the loading, game and menu screens under Principal. Objeto places and parents every object,
 * Texto and Boton add UI pieces, and Caja adds a box collider. Prefab and Tiburon build parentless
 * objects and store them in the host instead of placing them in a screen.
 */
using System;
using ObleLor.PirateBomb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ObleLor.PirateBomb.Inicio
{
	/// <summary>
	/// Builds in code the objects that the scripts look up, spelled as they spell them, with blank
	/// placeholder art; children's components are added before their parents'.
	/// </summary>
	public static class Escena
	{
		#region CONSTRUCCION
		public static EngineHost Construye()
		{
			EngineHost anfitrion = new EngineHost();

			// The camera sits at z -1000 so the ray from ScreenPointToRay starts in front of every
			// collider built here; the nearest of them is Zona Toque at -900.
			Objeto("Main Camera", null, 0, 0, -1000).AddComponent<Camera>();
			EventSystem sistemaDeEventos = Objeto("EventSystem", null, 0, 0, 0).AddComponent<EventSystem>();

			GameObject sonidos = Objeto("Sonidos", null, 0, 0, 0);
			// Each name becomes a child holding one AudioSource, and the Sonidos component is
			// added only after all nine exist.
			foreach(string nombre in new[] { "Musica", "Moneda Cogida", "Bomba", "Monedas Gastadas", "Nuevo Record", "Pop", "Rebote", "Cambio", "Menu" })
			{
				Objeto(nombre, sonidos, 0, 0, 0).AddComponent<AudioSource>();
			}
			sonidos.AddComponent<Sonidos>();

			DefinicionPersonajes personajes = Objeto("DefinicionPersonajes", null, 0, 0, 0).AddComponent<DefinicionPersonajes>();
			// These three arrays are read by the same index and must stay the same length: index
			// 0, Clasica, is unlocked and costs 0, while index 4, Kraken, is locked and costs 100.
			personajes.personajesNombre = new[] { "Clasica", "Pirata", "Calavera", "Dorada", "Kraken" };
			personajes.personajesDesbloqueados = new[] { true, false, false, false, false };
			personajes.personajesPrecio = new[] { 0, 10, 25, 50, 100 };

			Objeto("GestorAdMob", null, 0, 0, 0).AddComponent<GestorAdMob>();

			GameObject principal = Objeto("Principal", null, 0, 0, 0);
			// At z -800 the loading screen lies in front of the game and menu screens, which sit
			// at 0.
			ConstruyeCarga(Objeto("Pantalla Carga", principal, 0, 0, -800));
			ConstruyeJuego(anfitrion, Objeto("Pantalla Juego", principal, 0, 0, 0), sistemaDeEventos);
			ConstruyeMenu(Objeto("Pantalla Menu", principal, 0, 0, 0));
			principal.AddComponent<Principal>();

			return anfitrion;
		}

		static void ConstruyeCarga(GameObject pantalla)
		{
			foreach(string nombre in new[] { "ObleLor Logo", "Fondo Negro" })
			{
				// Fondo Negro's z of 1 puts it one unit behind the logo: world z -799 against
				// -800.
				GameObject capa = Objeto(nombre, pantalla, 0, 0, nombre == "Fondo Negro" ? 1 : 0);
				capa.AddComponent<SpriteRenderer>().sprite = new Sprite(nombre);
				Fader fader = capa.AddComponent<Fader>();
				// Only the black background starts shown, so the logo begins hidden over it.
				fader.comenzarMostrado = nombre == "Fondo Negro";
				fader.sprites = new SpriteRenderer[0];
			}
			pantalla.AddComponent<PantallaCarga>();
		}

		static void ConstruyeJuego(EngineHost anfitrion, GameObject pantalla, EventSystem sistemaDeEventos)
		{
			GameObject uiJuego = Objeto("UI Juego", pantalla, 0, 0, 0, true);
			Texto("Puntuacion", uiJuego, 0, 170);
			foreach(string nombre in new[] { "Puntuacion Final", "Puntuacion Acumulada", "Puntuacion Maxima" })
			{
				// Each score panel sits at y 700 with one text child named after it plus " Texto",
				// such as "Puntuacion Final Texto".
				Texto(nombre + " Texto", Objeto(nombre, uiJuego, 0, 700, 0, true), 0, 0);
			}
			uiJuego.AddComponent<UIJuego>();

			GameObject personaje = Objeto("Personaje", pantalla, 0, -400, -400);
			Objeto("Espuma Animacion", Objeto("Espuma", personaje, 0, 0, 0), 0, 0, 0).AddComponent<Animator>();
			GameObject animacion = Objeto("Animacion", personaje, 0, 0, 0);
			animacion.AddComponent<SpriteRenderer>().sprite = new Sprite("Bomba");
			// Setting the "Desaparece" trigger sends the method "Desaparece" to this child 0.3 s
			// later.
			animacion.AddComponent<Animator>().AddClip("Desaparece", 0.3f, "Desaparece");
			animacion.AddComponent<PersonajeAnimacion>();
			// The 80 by 80 box goes on Personaje itself, not on its Animacion child that holds the
			// sprite.
			Caja(personaje, 80, 80);
			personaje.AddComponent<Personaje>();

			GameObject olas = Objeto("Patron Olas", pantalla, 0, 0, 900);
			for(int i = 1; i <= 3; i++)
			{
				// (i - 2) * 720 gives x = -720, 0 and 720 for i = 1, 2 and 3, laying the three
				// wave copies side by side.
				Objeto("Patron Olas " + i, olas, (i - 2) * 720, 0, 0).AddComponent<SpriteRenderer>().sprite = new Sprite("Olas");
			}
			olas.AddComponent<Olas>();

			GameObject fondo = Objeto("Fondo", pantalla, 0, 0, 1000);
			Objeto("Fondo Sprite", fondo, 0, 0, 0).AddComponent<SpriteRenderer>().sprite = new Sprite("Fondo");
			fondo.AddComponent<Fondo>();

			foreach(Placa.Posicion posicion in new[] { Placa.Posicion.Arriba, Placa.Posicion.Abajo })
			{
				// The name comes from the enum, giving "Placa Arriba" at y 500 and "Placa Abajo"
				// at y -550.
				GameObject placaObjeto = Objeto("Placa " + posicion, pantalla, 0, posicion == Placa.Posicion.Arriba ? 500 : -550, 0);
				Objeto("Placa Goma", placaObjeto, 0, 0, 0).AddComponent<SpriteRenderer>().sprite = new Sprite("Placa");
				Caja(placaObjeto, 720, 60);
				Placa placa = placaObjeto.AddComponent<Placa>();
				placa.posicion = posicion;
				placa.spriteNormal = new Sprite("Placa");
				placa.spriteArriba = new Sprite("Placa Arriba");
				placa.spriteAbajo = new Sprite("Placa Abajo");
			}

			// This box is as large as the screen and, at z -900, is the front-most collider at its
			// position.
			Caja(Objeto("Zona Toque", pantalla, 0, 0, -900), EngineHost.ScreenWidth, EngineHost.ScreenHeight);

			PantallaJuego juego = pantalla.AddComponent<PantallaJuego>();
			// Each shark is a stored prefab that takes its name and sprite from its enemy type;
			// the large one's box is 160 by 70 and the small one's 110 by 50.
			juego.enemigos = new[] { Tiburon(anfitrion, Enemigo.TipoEnemigo.TiburonGrande, 160, 70), Tiburon(anfitrion, Enemigo.TipoEnemigo.TiburonPequeno, 110, 50) };
			// The background and wave colour arrays hold four entries each.
			juego.coloresFondo = new[] { new Color(0.16f, 0.5f, 0.73f, 1), new Color(0.1f, 0.6f, 0.55f, 1), new Color(0.55f, 0.3f, 0.6f, 1), new Color(0.9f, 0.5f, 0.2f, 1) };
			juego.coloresOlas = new[] { new Color(0.3f, 0.65f, 0.85f, 1), new Color(0.25f, 0.75f, 0.65f, 1), new Color(0.7f, 0.45f, 0.75f, 1), new Color(1, 0.65f, 0.35f, 1) };
			juego.sistemaDeEventos = sistemaDeEventos;

			// A width of 0 leaves the explosion without a collider; its clip has no trigger, so it
			// sends Explotado 0.5 s after the object starts.
			Prefab(anfitrion, "Explosion", 0, 0, null, 0.5f, "Explotado").AddComponent<Explosion>();
			// The coin's clip waits for the "Desaparece" trigger, then sends MonedaDesaparecida
			// 0.3 s later.
			Prefab(anfitrion, "Moneda", 60, 60, "Desaparece", 0.3f, "MonedaDesaparecida").AddComponent<Moneda>();
			Prefab(anfitrion, "Moneda Cogida", 0, 0, null, 0.4f, "Destruye").AddComponent<MonedaCogida>();
		}

		static void ConstruyeMenu(GameObject pantalla)
		{
			GameObject uiMenu = Objeto("UI Menu", pantalla, 0, 0, 0, true);
			Boton("Boton Jugar", uiMenu, 0, -720);
			Boton("Boton Google Play", uiMenu, -600, -450);
			Boton("Boton Desbloqueos", uiMenu, 600, -450);
			BotonSonidoUI botonSonido = Boton("Boton Sonido", uiMenu, 150, 560).AddComponent<BotonSonidoUI>();
			botonSonido.botonSonidoOn = new Sprite("Sonido On");
			botonSonido.botonSonidoOnPress = new Sprite("Sonido On Press");
			botonSonido.botonSonidoOff = new Sprite("Sonido Off");
			botonSonido.botonSonidoOffPress = new Sprite("Sonido Off Press");
			GameObject logo = Objeto("Logo Juego", uiMenu, 0, 840, 0, true);
			logo.AddComponent<Image>();
			logo.AddComponent<LogoJuego>().fotogramasLogo = new[] { new Sprite("Logo 1"), new Sprite("Logo 2") };
			UIMenu menu = uiMenu.AddComponent<UIMenu>();
			// The menu is told to start with everything hidden.
			menu.modoComienzo = UIMenu.ModoUIMenu.TodoOculto;
			menu.spriteGPGLogIn = new Sprite("GPG LogIn");
			menu.spriteGPGLogInPress = new Sprite("GPG LogIn Press");
			menu.spriteGPGRanking = new Sprite("GPG Ranking");
			menu.spriteGPGRankingPress = new Sprite("GPG Ranking Press");

			GameObject uiTienda = Objeto("UI Tienda", pantalla, 0, 0, 0, true);
			Boton("Boton Izquierda", uiTienda, -550, 0);
			Boton("Boton Derecha", uiTienda, 550, 0);
			Texto("Nombre Bomba", uiTienda, 0, 800);
			GameObject seleccionar = Boton("Boton Seleccionar", uiTienda, 0, -780);
			// Inside the select button, the price text sits at x 30 and the coin icon at x -40, to
			// its left.
			Texto("Precio Desbloquear", seleccionar, 30, 0);
			GameObject moneda = Objeto("Moneda Desbloquear", seleccionar, -40, 0, 0, true);
			moneda.AddComponent<Image>();
			moneda.AddComponent<MonedaUI>().fotogramasMoneda = new[] { new Sprite("Moneda 1"), new Sprite("Moneda 2"), new Sprite("Moneda 3"), new Sprite("Moneda 4") };
			Texto("Texto Seleccionar", seleccionar, 0, 0);
			seleccionar.AddComponent<BotonSeleccionarUI>();
			Texto("Monedas Disponibles Texto", Objeto("Monedas Disponibles", uiTienda, 0, 750, 0, true), 0, 0);
			// The shop's bomb is a plain object, not a UI one, placed at z -600 with its own
			// Animator and sprite.
			GameObject bomba = Objeto("Tienda Bomba", pantalla, 0, -800, -600);
			bomba.AddComponent<Animator>();
			bomba.AddComponent<SpriteRenderer>().sprite = new Sprite("Bomba");
			uiTienda.AddComponent<UITienda>();

			pantalla.AddComponent<PantallaMenu>();
		}
		#endregion

		#region PIEZAS
		/// <summary>
		/// With interfaz set, the object gets a RectTransform instead of a Transform; a null parent
		/// leaves it at the root, and x, y and z are relative to the parent.
		/// </summary>
		static GameObject Objeto(string nombre, GameObject padre, float x, float y, float z, bool interfaz = false)
		{
			GameObject objeto = interfaz ? new GameObject(nombre, typeof(RectTransform)) : new GameObject(nombre);
			objeto.transform.parent = padre != null ? padre.transform : null;
			objeto.transform.localPosition = new Vector3(x, y, z);
			return objeto;
		}

		static void Texto(string nombre, GameObject padre, float x, float y)
		{
			Objeto(nombre, padre, x, y, 0, true).AddComponent<Text>();
		}

		/// <summary>
		/// The object is returned so callers can add more components, as Boton Sonido and Boton
		/// Seleccionar do.
		/// </summary>
		static GameObject Boton(string nombre, GameObject padre, float x, float y)
		{
			GameObject boton = Objeto(nombre, padre, x, y, 0, true);
			boton.AddComponent<Image>();
			boton.AddComponent<Button>();
			return boton;
		}

		static void Caja(GameObject objeto, float ancho, float alto)
		{
			objeto.AddComponent<BoxCollider2D>().size = new Vector2(ancho, alto);
		}

		/// <summary>
		/// A prefab with a sprite, a collider when it has a size, and an animator whose clip sends
		/// its method at the end.
		/// </summary>
		static GameObject Prefab(EngineHost anfitrion, string nombre, float ancho, float alto, string disparador, float duracion, string metodo)
		{
			GameObject prefab = new GameObject(nombre);
			prefab.AddComponent<SpriteRenderer>().sprite = new Sprite(nombre);
			// Only the width decides whether a collider is added, so a prefab with width 0 gets
			// none whatever its height.
			if(ancho > 0)
			{
				Caja(prefab, ancho, alto);
			}
			// A null trigger makes this the entry clip, which plays once the object starts.
			prefab.AddComponent<Animator>().AddClip(disparador, duracion, metodo);
			anfitrion.StorePrefab(prefab);
			return prefab;
		}

		static GameObject Tiburon(EngineHost anfitrion, Enemigo.TipoEnemigo tipo, float ancho, float alto)
		{
			// The enum's name serves as both the object's name and its sprite's name.
			GameObject tiburon = new GameObject(tipo.ToString());
			GameObject animacion = Objeto("Animacion", tiburon, 0, 0, 0);
			animacion.AddComponent<SpriteRenderer>().sprite = new Sprite(tipo.ToString());
			animacion.AddComponent<Animator>();
			// The collider goes on the root while the sprite and Animator sit on its Animacion
			// child.
			Caja(tiburon, ancho, alto);
			tiburon.AddComponent<Enemigo>().tipoEnemigo = tipo;
			anfitrion.StorePrefab(tiburon);
			return tiburon;
		}
		#endregion
	}
}
