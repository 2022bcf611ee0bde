/*
 * Drives the player's bomb through a state machine whose setter switches the foam and body objects
 * and fires animator triggers. The bomb moves vertically while playing, plates flip its direction,
 * and a death callback reports back to the game screen. Resetea prepares a round in Esperando, and
 * the game then sets Jugando. Muere or the Oculto path leads to Muerto.
 */
using UnityEngine;

using System.Collections;

namespace ObleLor.PirateBomb
{
	public class Personaje : MonoBehaviour
	{
		public enum EstadoPersonaje { Esperando, Jugando, Muerto, Oculto };
		
		public delegate void MuerteCallback();
		
		
		
		private PantallaJuego juego;
		private EstadoPersonaje estado;
		
		private GameObject espuma;
		private GameObject animacion;
		private Animator animacionAnimator;
		private Animator espumaAnimator;
		
		private MuerteCallback muerteCallback;
		
		private float velocidad = 500;
		private float sentido = 1;
		private bool bloqueado;
		
		
		void Awake ()
		{
			espuma = transform.Find("Espuma").gameObject;
			animacion = transform.Find("Animacion").gameObject;
			animacionAnimator = animacion.GetComponent<Animator>();
			espumaAnimator = espuma.transform.Find("Espuma Animacion").GetComponent<Animator>();
			
			// Starting in Muerto hides both the foam and the body until a reset.
			Estado = EstadoPersonaje.Muerto;
		}
		
		void FixedUpdate ()
		{
			if(estado == EstadoPersonaje.Jugando)
			{
				// Moves −Velocidad × Sentido × fixedDeltaTime on y, so Sentido 1 goes down; at 500
				// units/s and a 0.02 step that is 10 units.
				transform.localPosition += new Vector3(0, Velocidad * Sentido * Time.fixedDeltaTime * -1, 0);
			}
			
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.y);
		}
		
		public void CambiaSentido()
		{
			// bloqueado is set by Bloquea for 0.1 s, so a single plate contact cannot flip the
			// direction twice.
			if(estado == EstadoPersonaje.Jugando && !bloqueado)
			{
				Sentido *= -1;
				animacionAnimator.SetTrigger("Invierte");
			}
		}

		public void Muere()
		{
			// Only a playing character can die, so repeated hits fire the callback once.
			if(estado == EstadoPersonaje.Jugando)
			{
				Estado = EstadoPersonaje.Muerto;
				if(muerteCallback != null) { muerteCallback(); }
			}
		}
		
		public void Resetea()
		{
			velocidad = 500;
			Sentido = 1;
			
			Estado = EstadoPersonaje.Esperando;
			
			// Animator parameters count bombs from 1, so character index 0 selects Bomba 1.
			animacionAnimator.SetInteger("Bomba", DefinicionPersonajes.PersonajeActual + 1);
			
			if(espumaAnimator.isActiveAndEnabled) { espumaAnimator.SetTrigger("Bomba " + (DefinicionPersonajes.PersonajeActual + 1)); }
		}
		
		public void Bloquea()
		{
			bloqueado = true;
			StartCoroutine(Desbloquea());
		}
		
		IEnumerator Desbloquea()
		{
			yield return new WaitForSeconds(0.1f);
			bloqueado = false;
		}
		
		
		public PantallaJuego Juego { set { juego = value; } }
		
		public EstadoPersonaje Estado
		{
			get { return estado; }
			// Each assignment reapplies its side effects, even when the state has not changed.
			set
			{
				estado = value;
				
				if(estado == EstadoPersonaje.Esperando)
				{
					espuma.SetActive(false);
					animacion.SetActive(true);
					
					animacionAnimator.SetTrigger("Resetea");
				}
				
				if(estado == EstadoPersonaje.Oculto)
				{
					// The body stays active here; PersonajeAnimacion.Desaparece is the path that
					// sets Muerto and hides it.
					animacionAnimator.SetTrigger("Desaparece");
				}
				
				if(estado == EstadoPersonaje.Jugando)
				{
					animacionAnimator.SetTrigger("Invierte");
					espuma.SetActive(true);
					animacion.SetActive(true);
					
					// The foam is inactive in Resetea, so it takes the chosen bomb's trigger here.
					espumaAnimator.SetTrigger("Bomba " + (DefinicionPersonajes.PersonajeActual + 1));
				}
				
				
				if(estado == EstadoPersonaje.Muerto)
				{
					espuma.SetActive(false);
					animacion.SetActive(false);
				}
			}
		}
		
		/// <summary>
		/// The foam is mirrored vertically with the direction: Sentido −1 gives a y scale of −1.
		/// </summary>
		private float Sentido { get { return sentido; } set { sentido = value; transform.Find("Espuma").transform.localScale = new Vector3(1, sentido); } }
		
		public MuerteCallback Muerte { set { muerteCallback = value; } }
		
		/// <summary>
		/// Difficulty adds 150 to the speed per unit: 0 gives 500 and 1 gives 650.
		/// </summary>
		public float Velocidad { get { return 500 + 150 * Core.Dificultad; } }
	}
}
