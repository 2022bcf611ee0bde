/*
 * Collects the coin when any Personaje touches it, whatever that character's state. The game
 * screen is notified, an effect prefab loaded from Resources is placed just above the coin, a
 * sound plays and the coin is removed.
 */
using UnityEngine;


namespace ObleLor.PirateBomb
{
	public class Moneda : MonoBehaviour
	{
		
		
		private PantallaJuego juego;
		private Animator animatorMoneda;
		
		
		void Awake()
		{
			animatorMoneda = GetComponent<Animator>();
		}
		
		void OnTriggerEnter2D(Collider2D objeto)
		{
			if(objeto.GetComponent<Personaje>() != null)
			{
				if(juego != null) { juego.MonedaCogida(); }
				
				GameObject monedaCogida = Instantiate(Resources.Load("Moneda Cogida")) as GameObject;
				monedaCogida.transform.parent = transform.parent;
				// The effect is placed 7 units above the coin, under the same parent.
				monedaCogida.transform.localPosition = transform.localPosition + new Vector3(0, 7f, 0);
				monedaCogida.name = "Moneda Cogida";
				
				Sonidos.MonedaCogida();
				
				Destroy(gameObject);
			}
		}
		
		public void Desaparece()
		{
			// Desaparece only fires the animator trigger; MonedaDesaparecida is what destroys the
			// coin.
			animatorMoneda.SetTrigger("Desaparece");
		}
		
		public void MonedaDesaparecida()
		{
			Destroy(gameObject);
		}
		
		
		public PantallaJuego Juego { set { juego = value; } }
	}
}
