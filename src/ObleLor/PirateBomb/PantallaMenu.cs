/*
 * Fronts the menu and shop panels: Modo puts the menu panel in a mode, showing or hiding the shop,
 * and runs the caller's callback when that transition reports done. Button presses are forwarded
 * to callbacks a parent sets through write-only properties, and unset ones are ignored.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class PantallaMenu : MonoBehaviour
	{
		public delegate void CallbackBoton();
		public delegate void CallbackModo();
		public enum EstadoMenu
		{
			Oculto,
			MenuPrincipal,
			Tienda
		}

		UIMenu uiMenu;
		UITienda uiTienda;
		
		CallbackBoton callbackJugar;
		CallbackBoton callbackGooglePlay;
		CallbackBoton callbackDesbloqueos;
		CallbackBoton callbackVolverTienda;

		EstadoMenu estadoActual;

		void Awake()
		{
			uiMenu = transform.Find("UI Menu").GetComponent<UIMenu>();
			uiTienda = transform.Find("UI Tienda").GetComponent<UITienda>();
		}

		void Start()
		{
			ConfiguraAcciones();
		}

		/// <summary>
		/// Oculto leaves the shop panel as it is, and callback is invoked without a check, so it
		/// must not be null.
		/// </summary>
		public void Modo(EstadoMenu estado, CallbackModo callback)
		{
			if(estado == EstadoMenu.MenuPrincipal)
			{
				// Switching to the main menu also hides the shop, which the Tienda mode shows.
				uiTienda.Ocultar();
				uiMenu.PonModo(UIMenu.ModoUIMenu.MenuNormal, delegate {
					callback();
				});
			}

			if(estado == EstadoMenu.Oculto)
			{
				uiMenu.PonModo(UIMenu.ModoUIMenu.TodoOculto, delegate {
					callback();
				});
			}

			if(estado == EstadoMenu.Tienda)
			{
				uiTienda.Mostrar();
				uiMenu.PonModo(UIMenu.ModoUIMenu.Tienda, delegate {
					callback();
				});
			}
		}	

		public void MuestraSonido()
		{
			uiMenu.MuestraBotonSonido(true);
		}

		#region PRIVADOS
		void ConfiguraAcciones()
		{
			// Each wrapper reads its field at press time, so callbacks assigned after Start still
			// take effect.
			uiMenu.Jugar = delegate {
				if(callbackJugar != null)
					callbackJugar();
			};

			uiMenu.GooglePlay = delegate {
				if(callbackGooglePlay != null)
					callbackGooglePlay();
			};

			uiMenu.Desbloqueos = delegate {
				if(callbackDesbloqueos != null)
					callbackDesbloqueos();
			};

			uiTienda.Volver = delegate {
				if(callbackVolverTienda != null)
					callbackVolverTienda();
			};
		}
		#endregion

		#region PROPIEDADES
		public CallbackBoton Jugar
		{
			set { callbackJugar = value; }
		}

		public CallbackBoton GooglePlay
		{
			set { callbackGooglePlay = value; }
		}

		public CallbackBoton Desbloqueos
		{
			set { callbackDesbloqueos = value; }
		}

		public CallbackBoton VolverTienda
		{
			set { callbackVolverTienda = value; }
		}

		public bool ModoGooglePlay
		{
			set { uiMenu.ModoGooglePlay = value; }
		}

		#endregion
	}
}
