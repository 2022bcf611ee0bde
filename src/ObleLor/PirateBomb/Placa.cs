/*
 * Makes a rubber plate bounce the character. On contact it shows the pressed sprite for its side
 * for 0.05 s and plays the bounce sound. It then flips the character's direction and blocks
 * further flips for 0.1 s.
 */
using UnityEngine;

using System.Collections;

namespace ObleLor.PirateBomb
{
	public class Placa : MonoBehaviour
	{
		
		
		public enum Posicion { Arriba, Abajo };
		
		
		public Sprite spriteNormal;
		public Sprite spriteArriba;
		public Sprite spriteAbajo;
		
		public Posicion posicion;
		
		private SpriteRenderer spriteRenderer;
		
		
		void Awake()
		{
			spriteRenderer = transform.Find("Placa Goma").GetComponent<SpriteRenderer>();
		}
		
		void OnTriggerEnter2D(Collider2D objeto)
		{
			if(objeto.GetComponent<Personaje>() != null)
			{
				// The sprite and sound respond to any Personaje that touches the plate; the flip
				// itself is ignored unless the character is playing and not blocked.
				spriteRenderer.sprite = (posicion == Posicion.Arriba ? spriteArriba : spriteAbajo);
				StartCoroutine(VuelveAPlaca());
				
				Sonidos.Rebote();
				
				Personaje personaje = objeto.GetComponent<Personaje>();
				personaje.CambiaSentido();
				personaje.Bloquea();
			}
		}
		
		IEnumerator VuelveAPlaca()
		{
			yield return new WaitForSeconds(0.05f);
			spriteRenderer.sprite = spriteNormal;
		}
	}
}
