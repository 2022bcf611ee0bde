using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObleLor.PirateBomb.Inicio;
using UnityEngine;
using UnityEngine.UI;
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
		/// The scene's live component of that type, and of that object's name when one is given.
		/// </summary>
		public T Componente<T>(string nombre = null) where T : Component
		{
			return Runtime.Live<T>().Single(componente => nombre == null || componente.name == nombre);
		}

		/// <summary>
		/// Plays a round without touching until the bomb dies, puts the given score on the HUD if
		/// any, and waits until the menu is back; returns the end panel's score.
		/// </summary>
		public int Partida(int? puntuacion = null)
		{
			int muertes = Preferencias.Muertes;
			Pulsa("Boton Jugar");
			for(int fotograma = 0; fotograma < 36000 && Preferencias.Muertes == muertes; fotograma++)
			{
				Anfitrion.Run(1f / 60);
			}
			if(puntuacion.HasValue)
			{
				Componente<UIJuego>().MonedasRecogidas = puntuacion.Value;
			}
			Anfitrion.Run(2);
			return int.Parse(Componente<Text>("Puntuacion Final Texto").text);
		}

		public void Dispose()
		{
			Console.SetOut(consola);
			Environment.SetEnvironmentVariable("PLAY_GAMES_ACCOUNT", null);
		}
	}
}
