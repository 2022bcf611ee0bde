/*
 * Checks the Play Games sign-in, leaderboard and achievement flow through printed output and the
 * saved playerprefs.txt. Each test builds a Sesion, which sets the account environment variable
 * (or clears it when none is given) and runs the start for five seconds. It then drives the game
 * with button presses and whole rounds.
 */
using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

namespace ObleLor.PirateBomb.Tests
{
	public class GooglePlayTests
	{
		[Fact]
		public void ConCuentaSeEntraYLuegoSeVeElRankingConLasPuntuaciones()
		{
			using(Sesion sesion = new Sesion(null, "ana"))
			{
				sesion.Pulsa("Boton Google Play");

				Assert.Contains("Play Games: signed in as ana", sesion.Nuevo());
				// Preferencia reads playerprefs.txt itself, so the sign-in flag must already be
				// written to the file after this one press.
				Assert.Equal("1", sesion.Preferencia("goog_log"));
				Assert.Equal("GPG Ranking", sesion.Componente<Image>("Boton Google Play").sprite.name);

				sesion.Partida(3);

				Assert.Contains("Play Games: score 3 reported to YOUR_LEADERBOARD_ID", sesion.Nuevo());

				// Inicia rebuilds the scene in the same folder with the account variable still
				// set, so the second press works from the saved state and the leaderboard lists
				// the score reported in the round before.
				sesion.Inicia();
				sesion.Pulsa("Boton Google Play");
				string texto = sesion.Nuevo();

				Assert.Contains("Play Games: signed in as ana", texto);
				Assert.Contains("Play Games: leaderboard YOUR_LEADERBOARD_ID\n  ana 3\n", texto);
			}
		}

		[Fact]
		public void SinCuentaElIngresoFallaYSeGuardaFuera()
		{
			// A saved sign-in flag with no account makes the start try to sign in and fail, which
			// shows in the output of the constructor's five-second run.
			using(Sesion sesion = new Sesion("goog_log=1\n"))
			{
				Assert.Contains("Play Games: sign-in failed", sesion.Nuevo());
				Assert.Equal("0", sesion.Preferencia("goog_log"));

				sesion.Pulsa("Boton Google Play");

				Assert.Contains("Play Games: sign-in failed", sesion.Nuevo());
				Assert.Equal("GPG LogIn", sesion.Componente<Image>("Boton Google Play").sprite.name);
			}
		}

		[Fact]
		public void LosLogrosSeComunicanUnaVezCuandoSeCumpleSuCondicion()
		{
			// The saved values put the game near the achievement conditions so that the rounds
			// below reach them; two rounds scoring zero check that a condition met twice is
			// reported only once.
			using(Sesion sesion = new Sesion("goog_log=1\npunt_tot=499\nlogr_mrt=98\nbomb_des=xxxxo\npunt_acu=100\n", "ana"))
			{
				sesion.Partida(0);
				sesion.Partida(0);
				string texto = sesion.Nuevo();

				Assert.Single(Regex.Matches(texto, "Play Games: achievement YOUR_ACHIEVEMENT_ID_1 unlocked"));
				Assert.Single(Regex.Matches(texto, "analytics: Logro:Loser"));
				Assert.Contains("analytics: Logro:Naufrago", texto);
				Assert.DoesNotContain("Logro:BuenBotin", texto);
				Assert.Equal("xooxo", sesion.Preferencia("logr_des"));

				sesion.Partida(25);

				Assert.Contains("analytics: Logro:Monedas", texto = sesion.Nuevo());
				Assert.Contains("analytics: Logro:BuenBotin", texto);

				sesion.Pulsa("Boton Desbloqueos");
				sesion.Anfitrion.Run(1);
				// Left from the first bomb wraps to the last one, which is then selected.
				sesion.Pulsa("Boton Izquierda");
				sesion.Pulsa("Boton Seleccionar");
				sesion.Anfitrion.Run(1);

				Assert.Contains("analytics: Logro:Bombas", sesion.Nuevo());
				Assert.Equal("xxxxx", sesion.Preferencia("logr_des"));
			}
		}

		[Fact]
		public void SinEntrarUnLogroSoloVaAAnaliticaYNoSeMarca()
		{
			using(Sesion sesion = new Sesion())
			{
				// With no account and no saved flag, the round's achievement shows only in the
				// analytics output.
				sesion.Partida(0);

				Assert.Contains("analytics: Logro:Loser", sesion.Nuevo());
				Assert.Equal("ooooo", sesion.Preferencia("logr_des"));
			}
		}
	}
}
