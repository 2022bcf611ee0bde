/*
 * Exposes the character catalogue through static accessors. The catalogue is filled in the
 * inspector as parallel arrays of names, unlocked flags and prices, and the accessors read the
 * last instance whose Awake ran. The index of the selected character is static and does not depend
 * on any instance.
 */
using ObleLor.PirateBomb;
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class DefinicionPersonajes : MonoBehaviour
	{
		
		
		private static DefinicionPersonajes instancia = null;
		
		
		public string[] personajesNombre;
		public bool[] personajesDesbloqueados;
		public int[] personajesPrecio;
		
		private static int personajeActual;
		
		
		void Awake()
		{
			instancia = this;
		}
		
		public static DefinicionPersonajes Instancia
		{
			get { return instancia; }
		}
		
		
		public static int PersonajeActual
		{
			get { return personajeActual; }
			set { personajeActual = value; }
		}
		
		public static string[] PersonajesNombre
		{
			// These array accessors need an instance whose Awake has already run; while instancia
			// is still null, reading them throws.
			get { return instancia.personajesNombre; }
		}
		
		public static bool[] PersonajesDesbloqueados
		{
			get { return instancia.personajesDesbloqueados; }
		}
		
		public static int[] PersonajesPrecio
		{
			get { return instancia.personajesPrecio; }
		}
	}
}
