/*
 * Wraps Google Play Games: activating the platform, signing in, showing the leaderboard, posting
 * scores and unlocking achievements. Score, leaderboard and achievement calls reach the service
 * only when the local user is authenticated. When the user is not authenticated, the score
 * callback is never invoked.
 */
using UnityEngine;

using GooglePlayGames;
using UnityEngine.SocialPlatforms;

using System;

namespace ObleLor.PirateBomb
{
	public class GestorGooglePlay : MonoBehaviour
	{
		public delegate void GooglePlayCallback(bool resultado);
		
		public static string RankingGeneral = "YOUR_LEADERBOARD_ID";
		
		/// <summary>
		/// LogroIds and LogroNombres are parallel: one index picks an achievement's service id and
		/// its analytics name, so both arrays must keep the same order and length.
		/// </summary>
		public static string[] LogroIds = { "YOUR_ACHIEVEMENT_ID_1",
											"YOUR_ACHIEVEMENT_ID_2",
											"YOUR_ACHIEVEMENT_ID_3",
											"YOUR_ACHIEVEMENT_ID_4",
											"YOUR_ACHIEVEMENT_ID_5" };

		public static string[] LogroNombres = { "Loser",
												"Monedas",
												"BuenBotin",
												"Naufrago",
												"Bombas" };

		public static void Inicializar()
		{
			Inicializar(null);
		}
		
		public static void Inicializar(GooglePlayCallback callback)
		{
			PlayGamesPlatform.Activate();
			
			if(callback != null)
			{
				// The callback gets false right after activation; no sign-in is attempted here.
				callback(false);
			}
		}
		
		public static void LogIn(GooglePlayCallback callback)
		{
			// The authentication result goes straight to the callback, if one was given.
			Social.localUser.Authenticate((bool resultado) =>
			{
				if(resultado)
				{
					if(callback != null)
					{
						callback(true);
					}
				}
				else
				{
					if(callback != null)
					{
						callback(false);
					}
				}
			});
		}
		
		public static void MuestraRanking(string ranking)
		{
			if(PlayGamesPlatform.Instance.localUser.authenticated == true)
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI(ranking);
			}
		}
		
		public static void NuevaPuntuacion(long valor, string ranking, Action<bool> callback)
		{
			if(PlayGamesPlatform.Instance.localUser.authenticated == true)
			{
				Social.ReportScore(valor, ranking, callback);
			}
		}
		
		public static void Logro(int logro)
		{
			if(PlayGamesPlatform.Instance.localUser.authenticated == true)
			{
				// Reporting 100 percent unlocks the achievement; only a successful report marks it
				// in Preferencias.Logros.
				Social.ReportProgress(GestorGooglePlay.LogroIds[logro], 100.0f, (bool exito) =>
				{
					if(exito)
					{
						Preferencias.Logros[logro] = true;
					}
				});
			}
			
			// The analytics event is sent even when the user is not signed in. For example,
			// Logro(2) sends "Logro:BuenBotin"; an index outside 0–4 throws.
			GestorGameAnalytics.Logro(GestorGooglePlay.LogroNombres[logro]);
		}
	}
}
