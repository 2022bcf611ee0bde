using System;
using System.Globalization;
using UnityEngine;

namespace ObleLor.PirateBomb.Inicio
{
	/// <summary>
	/// The start: builds and loads the scene, then runs frames on the commands read from standard
	/// input, a line at a time: "espera S", "toca" and "pulsa NOMBRE".
	/// </summary>
	public static class Programa
	{
		public static void Main()
		{
			EngineHost anfitrion = Escena.Construye();
			anfitrion.Load();

			string linea;
			while((linea = Console.ReadLine()) != null)
			{
				Ejecuta(anfitrion, linea.Trim());
			}
		}

		#region PRIVADOS
		static void Ejecuta(EngineHost anfitrion, string linea)
		{
			string[] partes = linea.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			float segundos;

			if(partes.Length == 0)
			{
				return;
			}

			if(partes[0] == "espera" && partes.Length == 2 && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
			{
				anfitrion.Run(segundos);
			}
			else if(partes[0] == "toca" && partes.Length == 1)
			{
				anfitrion.Tap(new Vector2(EngineHost.ScreenWidth / 2, EngineHost.ScreenHeight / 2));
			}
			else if(partes[0] == "pulsa" && partes.Length == 2)
			{
				if(!anfitrion.Press(partes[1]))
				{
					Console.WriteLine("No hay ningun boton '" + partes[1] + "' en la pantalla");
				}
			}
			else
			{
				Console.WriteLine("Comando desconocido: '" + linea + "' (espera S, toca, pulsa NOMBRE)");
			}
		}
		#endregion
	}
}
