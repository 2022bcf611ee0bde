/*
 * Scrolls a wave layer to the right at 50 units per second and moves it back 720 units once it
 * passes 360, which keeps x between about −360 and 360. Three child wave patterns share one tint,
 * blended between two colours.
 */
using UnityEngine;


namespace ObleLor.PirateBomb
{
	public class Olas : MonoBehaviour
	{
		private const float velocidad = 50;
		
		private SpriteRenderer[] sprites;
		
		
		void Awake()
		{
			sprites = new SpriteRenderer[3];
			sprites[0] = transform.Find("Patron Olas 1").GetComponent<SpriteRenderer>();
			sprites[1] = transform.Find("Patron Olas 2").GetComponent<SpriteRenderer>();
			sprites[2] = transform.Find("Patron Olas 3").GetComponent<SpriteRenderer>();
		}

		void Update()
		{
			transform.localPosition += new Vector3(velocidad * Time.deltaTime, 0, 0);
			
			if(transform.localPosition.x > 360.0f)
			{
				// At 50 units/s, one wrap cycle takes 14.4 s.
				transform.localPosition -= new Vector3(720, 0, 0);
			}
		}
		
		public void SetColor(Color colorDestino)
		{
			SetColor(colorDestino, Color.white, 1.0f);
		}
		
		public void SetColor(Color colorDestino, Color colorOrigen, float paso)
		{
			Color color = colorOrigen * (1 - paso) + colorDestino * paso;
			
			// GetColor reads only the first pattern, which matches the others because all three
			// are given the same colour here.
			sprites[0].color = sprites[1].color = sprites[2].color = color;
		}
		
		public Color GetColor()
		{
			return sprites[0].color;
		}
	}
}
