using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObleLor.PirateBomb.Inicio;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObleLor.PirateBomb.Tests
{
	/// <summary>
	/// The scene as the start builds it, loaded in a folder of its own beside its own
	/// playerprefs.txt, with what it prints kept; the tests share the game's static state, so they
	/// run one at a time.
	/// </summary>
	public sealed class Sesion : IDisposable
	{
		readonly TextWriter consola = Console.Out;
		readonly StringWriter salida = new StringWriter();
		int leido;

		public Sesion(string preferencias = null, string cuenta = null)
		{
			Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
			if(preferencias != null)
			{
				File.WriteAllText("playerprefs.txt", preferencias);
			}
			Environment.SetEnvironmentVariable("PLAY_GAMES_ACCOUNT", cuenta);
			Console.SetOut(salida);
			Inicia();
		}

		public EngineHost Anfitrion { get; private set; }

		/// <summary>
		/// A new start in the same folder, run until the menu is shown.
		/// </summary>
		public void Inicia()
		{
			Anfitrion = Escena.Construye();
			Anfitrion.Load();
			Anfitrion.Run(5);
		}

		/// <summary>
		/// What was printed since the last call.
		/// </summary>
		public string Nuevo()
		{
			string texto = salida.ToString().Substring(leido);
			leido += texto.Length;
			return texto;
		}

		public string Preferencia(string clave)
		{
			return File.ReadAllLines("playerprefs.txt").Select(linea => linea.Split('=')).Where(partes => partes[0] == clave).Select(partes => partes[1]).SingleOrDefault();
		}

		public void Pulsa(string boton)
		{
			Assert.True(Anfitrion.Press(boton), boton);
		}

		/// <summary>
		/// Plays a round without touching, until the menu is back; returns the round's score and
		/// leaves what it printed to Nuevo.
		/// </summary>
		public int Partida()
		{
			Pulsa("Boton Jugar");
			string texto = "";
			for(int segundo = 0; segundo < 600 && !texto.Contains("Puntuacion Final Texto: "); segundo++)
			{
				Anfitrion.Run(1);
				texto = salida.ToString().Substring(leido);
			}
			Anfitrion.Run(1);
			string final = texto.Split('\n').Single(linea => linea.StartsWith("Puntuacion Final Texto: "));
			return int.Parse(final.Substring("Puntuacion Final Texto: ".Length));
		}

		public void Dispose()
		{
			Console.SetOut(consola);
			Environment.SetEnvironmentVariable("PLAY_GAMES_ACCOUNT", null);
		}
	}
}
