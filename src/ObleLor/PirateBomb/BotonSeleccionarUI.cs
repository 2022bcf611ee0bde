/*
 * Toggles a select button between two looks: price text with a coin icon for a locked item, or the
 * select label for an unlocked one. Awake finds the three children by name, so the setters work
 * only after Awake has run.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace ObleLor.PirateBomb
{ 
	public class BotonSeleccionarUI : MonoBehaviour
	{
		Text precioDesbloquear;
		Image monedaDesbloquear;
		Text textoSeleccionar;




		//------------------------
		// UNITY
		//------------------------
		void Awake ()
		{
			precioDesbloquear = transform.Find ("Precio Desbloquear").GetComponent<Text> ();
			monedaDesbloquear = transform.Find ("Moneda Desbloquear").GetComponent<Image> ();
			textoSeleccionar = transform.Find ("Texto Seleccionar").GetComponent<Text> ();
		}




		//------------------------
		// ACCSORS Y MUTATORS
		//------------------------
		public bool Desbloqueado {
			// Exactly one look is active at a time: true hides the price and coin, false hides the
			// label.
			set {
				precioDesbloquear.gameObject.SetActive (!value);
				monedaDesbloquear.gameObject.SetActive (!value);
				textoSeleccionar.gameObject.SetActive (value);
			}
		}


		public int Precio {
			set {
				precioDesbloquear.text = value.ToString ();
			}
		}
	}
}
