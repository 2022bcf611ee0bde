/*
 * Checks that muting is saved with the round and restored on a new start, and that unmuting brings
 * back both the volume and the button's sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ObleLor.PirateBomb.Tests
{
	public class SonidoTests
	{
		[Fact]
		public void ElSilencioSeGuardaConLaPartidaYSigueTrasUnNuevoArranque()
		{
			using(Sesion sesion = new Sesion())
			{
				sesion.Pulsa("Boton Sonido");
				sesion.Nuevo();
				sesion.Partida();

				Assert.DoesNotContain("sound: ", sesion.Nuevo());
				Assert.Equal("0", sesion.Preferencia("pref_son"));

				sesion.Inicia();

				// Runtime.Reset sets the volume back to 1 on every start, so a 0 here can only
				// come from the saved pref_son.
				Assert.Equal(0, AudioListener.volume);
				Assert.Equal("Sonido Off", sesion.Componente<Image>("Boton Sonido").sprite.name);

				sesion.Pulsa("Boton Sonido");
				sesion.Pulsa("Boton Desbloqueos");

				Assert.Equal(1, AudioListener.volume);
				Assert.Equal("Sonido On", sesion.Componente<Image>("Boton Sonido").sprite.name);
				Assert.Contains("sound: Pop", sesion.Nuevo());
			}
		}
	}
}
