/*
 * Sends GameAnalytics design events for game start, match start and end, achievements, and bomb
 * unlock or selection. Each event id is a prefix, a colon and a value, so IniciaJuego sends
 * "IniciaJuego:Android" through Core.Dispositivo.
 */
using UnityEngine;

using GA;
using GA.API;

namespace ObleLor.PirateBomb
{
	public class GestorGameAnalytics : MonoBehaviour
	{
		public static void IniciaJuego()
		{
			Design.NewEvent("IniciaJuego:" + Core.Dispositivo);
		}
		
		public static void IniciaPartida()
		{
			Design.NewEvent("IniciaPartida:" + Core.Dispositivo);
		}
		
		public static void FinPartida(int puntuacion)
		{
			// The score is sent as the event's numeric value, not as part of the id.
			Design.NewEvent("FinPartida", puntuacion);
		}
		
		public static void Logro(string logro)
		{
			Design.NewEvent("Logro:" + logro);
		}
		
		public static void BombaDesbloqueada(string bomba)
		{
			Design.NewEvent("BombaDesbloqueada:" + bomba);
		}
		
		public static void BombaSeleccionada(string bomba)
		{
			Design.NewEvent("BombaSeleccionada:" + bomba);
		}
	}
}
