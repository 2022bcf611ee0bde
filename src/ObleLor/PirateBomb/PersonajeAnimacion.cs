/*
 * Lets the body animation finish a disappearance: Desaparece sets the parent Personaje to Muerto,
 * which hides the foam and the body.
 */
using UnityEngine;


namespace ObleLor.PirateBomb
{
	public class PersonajeAnimacion : MonoBehaviour
	{
		private Personaje personaje;
		
		
		void Awake()
		{
			personaje = transform.parent.GetComponent<Personaje> ();
		}
		
		public void Desaparece()
		{
			personaje.Estado = Personaje.EstadoPersonaje.Muerto;
		}
	}
}
