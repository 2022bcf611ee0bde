/*
 * Moves a shark sideways every physics step and removes it once it passes the edge of the play
 * area. It kills the player character on contact while that character is playing. The spawner sets
 * direction, speed, a slot number and a callback. The callback gets the slot only when the shark
 * leaves by the edge, not when it is destroyed by hitting the character.
 */
using UnityEngine;


namespace ObleLor.PirateBomb
{
	public class Enemigo : MonoBehaviour
	{
		
		
		public enum TipoEnemigo { TiburonGrande, TiburonPequeno };
		
		public delegate void MuerteCallback(int posicion);
		
		
		public TipoEnemigo tipoEnemigo;
		
		
		private float sentido = 1;
		private float velocidad = 350;
		private int posicion;
		private MuerteCallback muerteCallback;
		
		
		void FixedUpdate()
		{
			// Each step the shark moves Velocidad × Sentido × fixedDeltaTime; with 350 and a 0.02
			// step that is 7 units, to the right for Sentido 1 and to the left for -1.
			transform.localPosition += new Vector3(Velocidad * Sentido * Time.fixedDeltaTime, 0, 0);
			
			if(Mathf.Abs(transform.localPosition.x) > 600)
			{
				// Destroy takes effect at the end of the frame, so the callback and the rest of
				// this method still run.
				Destroy(gameObject);
				if(muerteCallback != null) { muerteCallback(posicion); }
			}
			
			// z is kept equal to y, as Personaje also does, so depth follows vertical position.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.y);
		}
		
		void OnTriggerEnter2D(Collider2D objeto)
		{
			if(objeto.GetComponent<Personaje>() != null)
			{
				Personaje personaje = objeto.GetComponent<Personaje>();
				
				if(personaje.Estado == Personaje.EstadoPersonaje.Jugando)
				{
					Sonidos.Bomba();
					Destroy(gameObject);
					personaje.Muere();
				}
			}
		}
		
		
		/// <summary>
		/// The child Animacion is mirrored against the direction: Sentido 1 gives an x scale of -1.
		/// </summary>
		public float Sentido { get { return sentido; } set { sentido = value; transform.Find("Animacion").localScale = new Vector3(sentido * -1, 1f, 1f); } }
		public float Velocidad { get { return velocidad; } set { velocidad = value; } }
		public int Posicion { get { return posicion; } set { posicion = value; } }
		public MuerteCallback Muerte { set { muerteCallback = value; }  }
	}
}
