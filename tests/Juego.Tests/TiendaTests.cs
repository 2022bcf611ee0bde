/*
 * Checks the bomb shop: buying and choosing a bomb, refusing a purchase when the saved points fall
 * short, and the arrows wrapping round the five bombs. SeleccionaLaSegunda gives the first two
 * tests the same opening moves, with one-second runs between the presses.
 */
using UnityEngine;
using Xunit;

namespace ObleLor.PirateBomb.Tests
{
	public class TiendaTests
	{
		/// <summary>
		/// Counts the foam clip events that the chosen bomb's trigger starts.
		/// </summary>
		sealed class EspumaEspia : MonoBehaviour
		{
			public int veces;

			/// <summary>
			/// This method is private but is still found, because messages look up non-public
			/// methods on each level from the script's type down to MonoBehaviour. It also takes no
			/// value.
			/// </summary>
			void EspumaCambiada()
			{
				veces++;
			}
		}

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
				// This is a second select after the purchase. The output then holds both the
				// unlock and the choice, and the available points shown go through 25 to 20, which
				// is 30 minus the price of 10.
				sesion.Pulsa("Boton Seleccionar");
				sesion.Anfitrion.Run(1);
				string texto = sesion.Nuevo();

				Assert.Contains("Precio Desbloquear: 10", texto);
				Assert.Contains("sound: Monedas Gastadas", texto);
				Assert.Contains("Monedas Disponibles Texto: 25", texto);
				Assert.Contains("Monedas Disponibles Texto: 20", texto);
				Assert.Contains("analytics: BombaDesbloqueada:Pirata", texto);
				Assert.Contains("analytics: BombaSeleccionada:Pirata", texto);

				Animator espuma = sesion.Componente<Personaje>().transform.Find("Espuma").Find("Espuma Animacion").GetComponent<Animator>();
				// The clip added here names EspumaCambiada as its event. The spy is added to the
				// loaded scene, so Runtime.Added awakes it at once and it can count the message
				// the foam object receives.
				espuma.AddClip("Bomba 2", 0, "EspumaCambiada");
				EspumaEspia espia = espuma.gameObject.AddComponent<EspumaEspia>();
				sesion.Pulsa("Boton Jugar");
				sesion.Anfitrion.Run(0.4f);

				Assert.Equal(1, espia.veces);

				sesion.Inicia();

				// The new start reads the chosen bomb, the unlocked flags and the remaining points
				// back from playerprefs.txt in the same folder.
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

				// With 9 points against a price of 10, the purchase is refused, and neither the
				// unlocked flags nor the points change.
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

				// Left from bomb 0 wraps to the last index, 4, and right from there wraps back to
				// 0.
				Assert.Equal(4, DefinicionPersonajes.PersonajeActual);
				Assert.Contains("Nombre Bomba: Kraken", sesion.Nuevo());

				sesion.Pulsa("Boton Derecha");

				Assert.Equal(0, DefinicionPersonajes.PersonajeActual);
				Assert.Contains("Nombre Bomba: Clasica", sesion.Nuevo());
			}
		}
	}
}
