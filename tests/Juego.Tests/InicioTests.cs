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
	}
}
