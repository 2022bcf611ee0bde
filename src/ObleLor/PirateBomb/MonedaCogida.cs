/*
 * Destruye removes the collected-coin effect object from the scene.
 */
using UnityEngine;

namespace ObleLor.PirateBomb
{
	public class MonedaCogida : MonoBehaviour
	{
		public void Destruye()
		{
			Destroy(gameObject);
		}
	}
}
