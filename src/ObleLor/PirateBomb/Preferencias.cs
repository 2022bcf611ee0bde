/*
 * Keeps saved player data in static fields and moves it to and from PlayerPrefs: Recupera loads
 * each key with a default, and Guarda writes them back and calls PlayerPrefs.Save. Character
 * unlocks and achievements are each stored as a five-character string, 'x' for set and any other
 * character for clear. Guarda and Logros need Recupera first, since only Recupera creates the
 * achievement array.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class Preferencias : MonoBehaviour
	{
		static int puntuacionMaxima;
		static int puntuacionAcumulada;
		static int puntuacionTotal;

		static string bombasDesbloqueadas;

		static bool sonido;
		static float volumenActual;

		static bool googleLogueado;

		static bool[] logrosDesbloqueados;
		static int muertes;

		#region GESTION
		public static void Recupera()
		{
			puntuacionMaxima = PlayerPrefs.GetInt("punt_max", 0);
			puntuacionAcumulada = PlayerPrefs.GetInt("punt_acu", 0);
			puntuacionTotal = PlayerPrefs.GetInt("punt_tot", 0);

			// The first-run default unlocks only the first character.
			bombasDesbloqueadas = PlayerPrefs.GetString("bomb_des", "xoooo");
			DefinicionPersonajes.PersonajeActual = PlayerPrefs.GetInt("bomb_sel", 0);

			char[] charDesbloqueos = bombasDesbloqueadas.ToCharArray();

			// Unlock flags are written into DefinicionPersonajes rather than kept in this class.
			DefinicionPersonajes.PersonajesDesbloqueados[0] = charDesbloqueos[0] == 'x';
			DefinicionPersonajes.PersonajesDesbloqueados[1] = charDesbloqueos[1] == 'x';
			DefinicionPersonajes.PersonajesDesbloqueados[2] = charDesbloqueos[2] == 'x';
			DefinicionPersonajes.PersonajesDesbloqueados[3] = charDesbloqueos[3] == 'x';
			DefinicionPersonajes.PersonajesDesbloqueados[4] = charDesbloqueos[4] == 'x';

			// Goes through the Sonido property, so loading also applies the volume.
			Sonido = (PlayerPrefs.GetInt("pref_son", 1) == 1);

			googleLogueado = (PlayerPrefs.GetInt("goog_log", 0) == 1);

			// All five achievements start locked when nothing is stored.
			char[] charLogros = PlayerPrefs.GetString("logr_des", "ooooo").ToCharArray();
			logrosDesbloqueados = new bool[]
			{
				charLogros[0] == 'x',
				charLogros[1] == 'x',
				charLogros[2] == 'x',
				charLogros[3] == 'x',
				charLogros[4] == 'x'
			};
			muertes = PlayerPrefs.GetInt("logr_mrt", 0);
		}

		public static void Guarda()
		{
			// Encodes the flags as text, e.g. true, false, true, false, false becomes xoxoo.
			char[] charDesbloqueos = new char[]
			{
				DefinicionPersonajes.PersonajesDesbloqueados[0] ? 'x' : 'o',
				DefinicionPersonajes.PersonajesDesbloqueados[1] ? 'x' : 'o',
				DefinicionPersonajes.PersonajesDesbloqueados[2] ? 'x' : 'o',
				DefinicionPersonajes.PersonajesDesbloqueados[3] ? 'x' : 'o',
				DefinicionPersonajes.PersonajesDesbloqueados[4] ? 'x' : 'o'
			};

			char[] charLogros = new char[]
			{
				logrosDesbloqueados[0] ? 'x' : 'o',
				logrosDesbloqueados[1] ? 'x' : 'o',
				logrosDesbloqueados[2] ? 'x' : 'o',
				logrosDesbloqueados[3] ? 'x' : 'o',
				logrosDesbloqueados[4] ? 'x' : 'o'
			};

			PlayerPrefs.SetInt("punt_max", puntuacionMaxima);
			PlayerPrefs.SetInt("punt_acu", puntuacionAcumulada);
			PlayerPrefs.SetInt("punt_tot", puntuacionTotal);

			PlayerPrefs.SetString("bomb_des", new string(charDesbloqueos));
			PlayerPrefs.SetInt("bomb_sel", DefinicionPersonajes.PersonajeActual);

			PlayerPrefs.SetInt("goog_log", googleLogueado ? 1 : 0);

			PlayerPrefs.SetInt("pref_son", sonido ? 1 : 0);

			PlayerPrefs.SetString("logr_des", new string(charLogros));
			PlayerPrefs.SetInt("logr_mrt", muertes);

			// Flushes the values set above to disk.
			PlayerPrefs.Save();
		}
		#endregion

		#region PROPIEDADES
		public static int PuntuacionMaxima
		{
			get { return puntuacionMaxima; }
			set { puntuacionMaxima = value; }
		}

		public static int PuntuacionAcumulada
		{
			get { return puntuacionAcumulada; }
			set { puntuacionAcumulada = value; }
		}

		public static int PuntuacionTotal
		{
			get { return puntuacionTotal; }
			set { puntuacionTotal = value; }
		}

		public static bool GoogleLogueado
		{
			get{ return googleLogueado; }
			set{ googleLogueado = value; }
		}

		public static bool Sonido
		{
			get { return sonido; }
			set { 
					sonido = value; 
					// Mutes or unmutes through the global listener volume, 0 or 1.
					AudioListener.volume = value ? 1.0f : 0.0f;
					
					// Records the choice at once but does not call Save.
					PlayerPrefs.SetInt("pref_son", sonido ? 1 : 0);
			}
		}

		public static bool[] Logros
		{
			// Returns the stored array itself, so changing an element alters the saved state on
			// the next Guarda.
			get{ return logrosDesbloqueados; }
			set{ logrosDesbloqueados = value; }
		}

		public static int Muertes
		{
			get{ return muertes; }
			// Changes here persist only when Guarda runs.
			set{ muertes = value; }
		}
		#endregion
	}
}
