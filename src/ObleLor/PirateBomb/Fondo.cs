/*
 * Tints the sprite of the child Fondo Sprite by blending two colours linearly by a step value.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class Fondo : MonoBehaviour
	{
		private SpriteRenderer sprite;
		
		
		void Awake()
		{
			sprite = transform.Find("Fondo Sprite").GetComponent<SpriteRenderer>();
		}
		
		public void SetColor(Color colorDestino)
		{
			SetColor(colorDestino, Color.white, 1.0f);
		}
		
		public void SetColor(Color colorDestino, Color colorOrigen, float paso)
		{
			// Each channel, alpha included, is origen·(1−paso) + destino·paso; paso 0.5 from white
			// to black gives grey 0.5. paso is not clamped.
			Color color = colorOrigen * (1 - paso) + colorDestino * paso;
			
			sprite.color = color;
		}
		
		public Color GetColor()
		{
			return sprite.color;
		}
	}
}
