/*
 * Wraps a sound toggle button. Estado chooses the off or on sprite set, and a click hands the
 * current Estado to the callback set through Click without changing Estado itself. Start seeds
 * Estado as the inverse of the stored sound preference, so true shows the sound-off sprites.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ObleLor.PirateBomb
{
	public class BotonSonidoUI : MonoBehaviour
	{
		public delegate void CallbackClick (bool valor);



		public Sprite botonSonidoOn;
		public Sprite botonSonidoOnPress;
		public Sprite botonSonidoOff;
		public Sprite botonSonidoOffPress;
		CallbackClick callbackClick;
		bool estado = true;




		//------------------------
		// UNITY
		//------------------------
		void Awake ()
		{
			// The lambda reads estado when the click happens, so the callback sees the value from
			// before any toggle it performs.
			GetComponent<Button> ().onClick.AddListener (() =>  {
				if (callbackClick != null) {
					callbackClick (estado);
				}
			});
		}


		void Start ()
		{
			Estado = !Preferencias.Sonido;
		}




		//------------------------
		// MUTATORS Y ACCESORS
		//------------------------
		public bool Estado {
			get {
				return estado;
			}
			set {
				GetComponent<Image> ().sprite = value == true ? botonSonidoOff : botonSonidoOn;
				
				// Pressed uses the Press variant of the chosen set, while highlighted and disabled
				// reuse the plain sprite.
				SpriteState estadoColor = new SpriteState ();
				estadoColor.highlightedSprite = value == true ? botonSonidoOff : botonSonidoOn;
				estadoColor.disabledSprite = value == true ? botonSonidoOff : botonSonidoOn;
				estadoColor.pressedSprite = value == true ? botonSonidoOffPress : botonSonidoOnPress;
				GetComponent<Button> ().spriteState = estadoColor;
				
				estado = value;
			}
		}


		public CallbackClick Click {
			set {
				callbackClick = value;
			}
		}
	}
}
