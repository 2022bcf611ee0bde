/*
 * Holds game-wide settings as static values read through properties: name, build kind, debug flag,
 * animation and tick durations, and a difficulty value that other code may set. JuegoVersion reads
 * the executing assembly's version on every call. Dispositivo is a fixed platform label added to
 * analytics event names.
 */
using UnityEngine;

using System.Reflection;

namespace ObleLor.PirateBomb
{
	public class Core : MonoBehaviour
	{
		private enum TipoBuild { Development, Alpha, Beta, ReleaseCandidate, Release };

		private static string juegoNombre = "Pirate Bomb";
		private static TipoBuild juegoTipoBuild = TipoBuild.Alpha;
		private static bool debugMode = true;
		
		private static float tiempoAnimacion = 1.0f;
		private static float tiempoTick = 0.1f;
		/// <summary>
		/// Personaje.Velocidad is 500 + 150 × this value, so a difficulty of 2 gives a speed of
		/// 800.
		/// </summary>
		private static float dificultad;

		public static string JuegoNombre { get { return juegoNombre; } }
		public static string JuegoVersion { get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); } }
		public static string JuegoTipoBuild { get { return juegoTipoBuild.ToString(); } }
		public static bool DebugMode { get { return debugMode; } }
		public static float TiempoAnimacion { get { return tiempoAnimacion; } }
		public static float TiempoTick { get { return tiempoTick; } }
		public static float Dificultad { get { return dificultad; } set { dificultad = value; } }
		public static string Dispositivo { get { return "Android"; } }
	}
}
