/*
 * Explotado removes the object and then calls the callback set through Fin; because Destroy is
 * deferred, the callback still runs.
 */
using UnityEngine;


namespace ObleLor.PirateBomb
{
	public class Explosion : MonoBehaviour
	{
		
		public delegate void CallbackExplotado();
		
		
		
		private CallbackExplotado callbackExplotado;
		
		
		public void Explotado()
		{
			Destroy(gameObject);
			if(callbackExplotado != null) { callbackExplotado(); }
		}
		
		public CallbackExplotado Fin { set { callbackExplotado = value; } }
	}
}
