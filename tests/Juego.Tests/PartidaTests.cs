/*
 * Checks a whole round: coin sounds against the score, the saved totals, the banner, the state
 * after death, that taps turn the bomb only outside UI presses, and when a score counts as a
 * record.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace ObleLor.PirateBomb.Tests
{
	public class PartidaTests
	{
		[Fact]
		public void UnaPartidaCuentaLasMonedasGuardaLosPuntosYMuestraElBanner()
		{
			using(Sesion sesion = new Sesion("punt_acu=5\npunt_tot=5\n"))
			{
				sesion.Nuevo();
				int puntos = sesion.Partida();
				string texto = sesion.Nuevo();

				// With no score given, Partida returns the score the round itself collected, so
				// each point must match one coin sound.
				Assert.Equal(puntos, Regex.Matches(texto, "sound: Moneda Cogida").Count);
				Assert.Contains("analytics: IniciaPartida:Android", texto);
				Assert.Contains("analytics: FinPartida " + puntos, texto);
				Assert.Equal((5 + puntos).ToString(), sesion.Preferencia("punt_acu"));
				Assert.Equal((5 + puntos).ToString(), sesion.Preferencia("punt_tot"));
				Assert.Equal("1", sesion.Preferencia("logr_mrt"));
				Assert.Contains("banner loaded", texto);
				Assert.EndsWith("banner shown\n", texto);
				Assert.Equal("0", sesion.Componente<UnityEngine.UI.Text>("Puntuacion").text);
				Assert.Empty(Runtime.Live<Moneda>());

				sesion.Pulsa("Boton Jugar");
				sesion.Anfitrion.Run(0.4f);

				Assert.Contains("banner hidden", sesion.Nuevo());
				// Exactly one coin is live 0.4 seconds into the next round; Single throws when
				// there are none or several.
				Assert.Equal(400, Runtime.Live<Moneda>().Single().transform.localPosition.y);
			}
		}

		[Fact]
		public void MuertoConLosCarrilesLibresPasaAEsperarElToque()
		{
			using(Sesion sesion = new Sesion())
			{
				PantallaJuego juego = sesion.Componente<PantallaJuego>();
				// Setting the state by hand skips the dying, so only the step from Muerto to the
				// waiting state is checked.
				juego.Estado = PantallaJuego.EstadoJuego.Muerto;
				sesion.Anfitrion.Run(0.2f);

				Assert.Equal(PantallaJuego.EstadoJuego.MuertoEsperando, juego.Estado);
			}
		}

		[Fact]
		public void UnToqueGiraLaBombaYUnaPulsacionDeBotonNo()
		{
			using(Sesion sesion = new Sesion())
			{
				sesion.Anfitrion.Tap(new Vector2(360, 640));
				Assert.DoesNotContain("sound: Cambio", sesion.Nuevo());

				sesion.Pulsa("Boton Jugar");
				sesion.Anfitrion.Run(0.4f);
				// Press also presses at the screen middle, (360, 640), the same point as this tap,
				// but it sets pointerOverUI. So the tap turns the bomb, while the two Sonido
				// presses below must not.
				sesion.Anfitrion.Tap(new Vector2(360, 640));
				Assert.Contains("sound: Cambio", sesion.Nuevo());

				sesion.Pulsa("Boton Sonido");
				sesion.Pulsa("Boton Sonido");
				Assert.DoesNotContain("sound: Cambio", sesion.Nuevo());
			}
		}

		[Fact]
		public void SoloUnaPuntuacionMayorQueLaMejorEsNuevoRecord()
		{
			using(Sesion sesion = new Sesion("punt_max=6\n"))
			{
				sesion.Nuevo();
				Assert.Equal(7, sesion.Partida(7));
				Assert.Contains("sound: Nuevo Record", sesion.Nuevo());
				Assert.Equal("7", sesion.Preferencia("punt_max"));

				// A second 7 only equals the best of 7, so it is not a record. punt_acu starts
				// unset and sums both rounds to 14.
				Assert.Equal(7, sesion.Partida(7));
				Assert.DoesNotContain("sound: Nuevo Record", sesion.Nuevo());
				Assert.Equal("7", sesion.Preferencia("punt_max"));
				Assert.Equal("14", sesion.Preferencia("punt_acu"));
			}
		}
	}
}
