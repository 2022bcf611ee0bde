/*
 * Plays the game's music and sound effects through static methods backed by static AudioSource
 * references, each taken in Awake from a child of the given name. Every play method checks its
 * source for null, so calls made before that Awake do nothing instead of failing. Calls made
 * without the object in the scene also do nothing. The references are static, so the last Awake to
 * run wins.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class Sonidos : MonoBehaviour
	{
		private static AudioSource musicaGeneral = null;
		private static AudioSource sonidoMonedaCogida;
		private static AudioSource sonidoBomba;
		private static AudioSource sonidoMonedasGastadas;
		private static AudioSource sonidoNuevoRecord;
		private static AudioSource sonidoPop;
		private static AudioSource sonidoRebote;
		private static AudioSource sonidoCambio;
		private static AudioSource sonidoMenu;
		
		
		
		void Awake()
		{
			// Each named child must exist with an AudioSource; otherwise Awake throws partway
			// through and leaves the later sources null.
			musicaGeneral = transform.Find("Musica").GetComponent<AudioSource> ();
			sonidoMonedaCogida = transform.Find("Moneda Cogida").GetComponent<AudioSource>();
			sonidoBomba = transform.Find("Bomba").GetComponent<AudioSource>();
			sonidoMonedasGastadas = transform.Find("Monedas Gastadas").GetComponent<AudioSource>();
			sonidoNuevoRecord = transform.Find("Nuevo Record").GetComponent<AudioSource>();
			sonidoPop = transform.Find("Pop").GetComponent<AudioSource>();
			sonidoRebote = transform.Find("Rebote").GetComponent<AudioSource>();
			sonidoCambio = transform.Find("Cambio").GetComponent<AudioSource>();
			sonidoMenu = transform.Find("Menu").GetComponent<AudioSource>();
		}

		public static void Musica(bool activa)
		{
			if(musicaGeneral != null)
			{
				// The isPlaying checks mean the music is never restarted while playing and never
				// stopped twice.
				if(activa && !musicaGeneral.isPlaying) { musicaGeneral.Play(); }
				if(!activa && musicaGeneral.isPlaying) { musicaGeneral.Stop(); }
			}
		}
		
		public static void MonedaCogida()
		{
			// Play restarts a source that is already playing, so rapid pickups cut the previous
			// sound short.
			if(sonidoMonedaCogida != null) { sonidoMonedaCogida.Play(); }
		}

		public static void Bomba()
		{
			if(sonidoBomba != null) { sonidoBomba.Play(); }
		}
		
		public static void MonedasGastadas()
		{
			if(sonidoMonedasGastadas != null) { sonidoMonedasGastadas.Play(); }
		}
		
		public static void NuevoRecord()
		{
			if(sonidoNuevoRecord != null) { sonidoNuevoRecord.Play(); }
		}

		public static void Pop()
		{
			if(sonidoPop != null) { sonidoPop.Play(); }
		}
		
		public static void Rebote()
		{
			if(sonidoRebote != null) { sonidoRebote.Play(); }
		}
		
		public static void Cambio()
		{
			if(sonidoCambio != null) { sonidoCambio.Play(); }
		}
		
		public static void Menu()
		{
			if(sonidoMenu != null) { sonidoMenu.Play(); }
		}
	}
}
