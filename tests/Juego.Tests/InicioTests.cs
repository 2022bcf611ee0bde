/*
 * Checks that the start reaches the menu with the music, the analytics event and the saved scores
 * shown, and that the command loop reports input it cannot act on.
 */
using System;
using System.IO;
using ObleLor.PirateBomb.Inicio;
using Xunit;

namespace ObleLor.PirateBomb.Tests
{
	public class InicioTests
	{
		[Fact]
		public void ElArranqueLlegaAlMenuConLaMusicaYElProgresoGuardado()
		{
			using(Sesion sesion = new Sesion("punt_max=12\npunt_acu=30\n"))
			{
				string texto = sesion.Nuevo();

				Assert.Contains("sound: Musica", texto);
				Assert.Contains("analytics: IniciaJuego:Android", texto);
				Assert.Contains("Puntuacion Maxima Texto: 12", texto);
				Assert.Contains("Puntuacion Acumulada Texto: 30", texto);
				Assert.True(sesion.Anfitrion.Press("Boton Jugar"));
			}
		}

		[Fact]
		public void ElArranqueDiceQueComandosYBotonesNoConoce()
		{
			using(Sesion sesion = new Sesion())
			{
				TextReader entrada = Console.In;
				// Main reads its commands from standard input, so a StringReader feeds it four
				// lines. Press returns false for a button that is not live or lies outside the 720
				// by 1280 screen.
				Console.SetIn(new StringReader("salta\nespera 4\npulsa Boton Nada\npulsa Boton Seleccionar\n"));
				Programa.Main();
				Console.SetIn(entrada);
				string texto = sesion.Nuevo();

				Assert.Contains("Comando desconocido: 'salta'", texto);
				Assert.Contains("No hay ningun boton 'Boton Nada' en la pantalla", texto);
				Assert.Contains("No hay ningun boton 'Boton Seleccionar' en la pantalla", texto);
			}
		}
	}
}
