/*
 * Boots the game and routes between screens. Awake loads preferences, finds the three screens and
 * starts Google Play setup, logging in again if a previous login was recorded; Start plays the
 * loading screen and then shows the main menu. The Animando flag is raised while a screen
 * transition runs and cleared in its completion callback, so button handlers ignore presses made
 * mid-transition. After a death, Resetea waits, shows the end-of-match menu, resets the game and
 * shows the banner.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class Principal : MonoBehaviour
	{
		public enum EstadoPrincipal
		{
			Cargando,
			Menu,
			Jugando
		}

		PantallaCarga pantallaCarga;
		PantallaJuego pantallaJuego;
		PantallaMenu pantallaMenu;

		bool animando;

		void Awake()
		{
			if(Core.DebugMode)
				Debug.Log(Core.JuegoNombre + " " + Core.JuegoTipoBuild + " " + Core.JuegoVersion);

			Preferencias.Recupera();

			pantallaCarga = transform.Find("Pantalla Carga").GetComponent<PantallaCarga>();
			pantallaJuego = transform.Find("Pantalla Juego").GetComponent<PantallaJuego>();
			pantallaMenu = transform.Find("Pantalla Menu").GetComponent<PantallaMenu>();

			pantallaMenu.ModoGooglePlay = Preferencias.GoogleLogueado;
			
			// The initialization result is ignored; either login outcome is stored and saved, so a
			// failure stops later automatic attempts.
			GestorGooglePlay.Inicializar(delegate(bool resultado) {
				if(Preferencias.GoogleLogueado)
				{
					GestorGooglePlay.LogIn(delegate(bool resultadoLogIn) {
						if(resultadoLogIn)
						{
							pantallaMenu.ModoGooglePlay = true;

							Preferencias.GoogleLogueado = true;
							Preferencias.Guarda();
						}
						else
						{
							pantallaMenu.ModoGooglePlay = false;

							Preferencias.GoogleLogueado = false;
							Preferencias.Guarda();
						}
					});
				}
			});
		}

		void Start()
		{
			// Blocks menu buttons until the main menu has finished appearing.
			Animando = true;

			pantallaCarga.Muestra(delegate() {
				pantallaCarga.Oculta(2f, delegate() {
					GestorGameAnalytics.IniciaJuego();

					pantallaJuego.EstadoUIJuego = UIJuego.ModoUIJuego.MenuNormal;

					pantallaMenu.MuestraSonido();
					pantallaMenu.Modo(PantallaMenu.EstadoMenu.MenuPrincipal, delegate() {
						pantallaJuego.Resetea();

						Animando = false;
					});
				});
			});

			ConfiguraAcciones();

			Sonidos.Musica(true);
		}

		#region PRIVADOS
		void ConfiguraAcciones()
		{
			pantallaMenu.Jugar = delegate {
				// Reported before the Animando check, so a press ignored mid-transition still
				// counts.
				GestorGameAnalytics.IniciaPartida();

				if(!Animando)
				{
					Animando = true;
					GestorAdMob.OcultaBanner();

					Sonidos.Menu();

					pantallaJuego.EstadoUIJuego = UIJuego.ModoUIJuego.Jugando;
					pantallaMenu.Modo(PantallaMenu.EstadoMenu.Oculto, delegate {
						// Play starts only after the menu has finished hiding.
						pantallaJuego.Estado = PantallaJuego.EstadoJuego.Jugando;
						Animando = false;
					});
				}
			};

			pantallaMenu.GooglePlay = delegate {
				if(!Animando)
				{
					Animando = true;

					Sonidos.Menu();

					// When logged in, the leaderboard opens and the guard clears at once;
					// otherwise it stays raised until the login callback returns.
					if(Preferencias.GoogleLogueado)
					{
						GestorGooglePlay.MuestraRanking(GestorGooglePlay.RankingGeneral);

						Animando = false;
					}
					else
					{
						GestorGooglePlay.LogIn(delegate(bool resultadoLi) {
							if(resultadoLi)
							{
								pantallaMenu.ModoGooglePlay = true;
								
								Preferencias.GoogleLogueado = true;
								Preferencias.Guarda();
							}
							else
							{
								pantallaMenu.ModoGooglePlay = false;
								
								Preferencias.GoogleLogueado = false;
								Preferencias.Guarda();
							}
							
							Animando = false;
						});
					}
				}
			};

			pantallaMenu.Desbloqueos = delegate {
				if(!Animando)
				{
					Animando = true;

					Sonidos.Menu();

					pantallaJuego.Estado = PantallaJuego.EstadoJuego.MenuTienda;
					pantallaJuego.EstadoUIJuego = UIJuego.ModoUIJuego.Tienda;

					pantallaMenu.Modo(PantallaMenu.EstadoMenu.Tienda, delegate{
						Animando = false;
					});
				}
			};

			pantallaMenu.VolverTienda = delegate {
				if(!Animando)
				{
					Animando = true;

					Sonidos.Menu();

					// Leaving the shop resets the play field and brings the game back to its
					// waiting state before the menu animates in.
					pantallaJuego.Resetea();
					pantallaJuego.Estado = PantallaJuego.EstadoJuego.MenuEsperando;
					pantallaJuego.EstadoUIJuego = UIJuego.ModoUIJuego.MenuNormal;

					pantallaMenu.Modo(PantallaMenu.EstadoMenu.MenuPrincipal, delegate{
						Animando = false;
					});
				}
			};

			pantallaJuego.Muerto = delegate {
				// Raised without a check, so buttons stay locked until the menu transition in
				// Resetea ends.
				Animando = true;
				StartCoroutine(Resetea(1f));
			};
		}

		System.Collections.IEnumerator Resetea(float retraso)
		{
			// Delay before the end-of-match menu, 1 second as wired from the death callback.
			yield return new WaitForSeconds(retraso);

			Sonidos.Menu();

			pantallaJuego.EstadoUIJuego = UIJuego.ModoUIJuego.MenuFinPartida;

			pantallaMenu.Modo(PantallaMenu.EstadoMenu.MenuPrincipal, delegate {
				pantallaJuego.Resetea();
				pantallaJuego.Estado = PantallaJuego.EstadoJuego.MenuEsperando;

				Animando = false;

				GestorAdMob.MuestraBanner();
			});
		}
		#endregion

		#region PROPIEDADES
		bool Animando
		{
			get { return animando; }
			set { animando = value; }
		}
		#endregion
	}
}
