using Xunit;

namespace ObleLor.PirateBomb.Tests
{
	public class TiendaTests
	{
		/// <summary>
		/// Opens the shop, moves to the second bomb, 10 points and locked, and presses select.
		/// </summary>
		static void SeleccionaLaSegunda(Sesion sesion)
		{
			sesion.Pulsa("Boton Desbloqueos");
			sesion.Anfitrion.Run(1);
			sesion.Pulsa("Boton Derecha");
			sesion.Pulsa("Boton Seleccionar");
			sesion.Anfitrion.Run(1);
		}

		[Fact]
		public void UnaCompraYUnaEleccionSiguenTrasUnNuevoArranque()
		{
			using(Sesion sesion = new Sesion("punt_acu=30\n"))
			{
				SeleccionaLaSegunda(sesion);
				sesion.Pulsa("Boton Seleccionar");
				sesion.Anfitrion.Run(1);
				string texto = sesion.Nuevo();

				Assert.Contains("Precio Desbloquear: 10", texto);
				Assert.Contains("sound: Monedas Gastadas", texto);
				Assert.Contains("Monedas Disponibles Texto: 25", texto);
				Assert.Contains("Monedas Disponibles Texto: 20", texto);
				Assert.Contains("analytics: BombaDesbloqueada:Pirata", texto);
				Assert.Contains("analytics: BombaSeleccionada:Pirata", texto);
				Assert.True(sesion.Anfitrion.Press("Boton Jugar"));

				sesion.Inicia();

				Assert.Equal(1, DefinicionPersonajes.PersonajeActual);
				Assert.Equal(new[] { true, true, false, false, false }, DefinicionPersonajes.PersonajesDesbloqueados);
				Assert.Equal(20, Preferencias.PuntuacionAcumulada);
			}
		}

		[Fact]
		public void SinPuntosSuficientesLaCompraSeRechaza()
		{
			using(Sesion sesion = new Sesion("punt_acu=9\n"))
			{
				SeleccionaLaSegunda(sesion);
				string texto = sesion.Nuevo();

				Assert.Contains("No tienes pelas! Payo!", texto);
				Assert.DoesNotContain("Monedas Gastadas", texto);
				Assert.False(DefinicionPersonajes.PersonajesDesbloqueados[1]);
				Assert.Equal(9, Preferencias.PuntuacionAcumulada);
				Assert.Equal("9", sesion.Componente<UnityEngine.UI.Text>("Monedas Disponibles Texto").text);
			}
		}

		[Fact]
		public void LasFlechasDanLaVueltaEnAmbosSentidos()
		{
			using(Sesion sesion = new Sesion())
			{
				sesion.Pulsa("Boton Desbloqueos");
				sesion.Anfitrion.Run(1);
				sesion.Pulsa("Boton Izquierda");

				Assert.Equal(4, DefinicionPersonajes.PersonajeActual);
				Assert.Contains("Nombre Bomba: Kraken", sesion.Nuevo());

				sesion.Pulsa("Boton Derecha");

				Assert.Equal(0, DefinicionPersonajes.PersonajeActual);
				Assert.Contains("Nombre Bomba: Clasica", sesion.Nuevo());
			}
		}
	}
}
