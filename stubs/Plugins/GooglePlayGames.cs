// Stand-in for the sign-in and leaderboard service's SDK (see README.md): the phone's account is PLAY_GAMES_ACCOUNT.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// Signing in succeeds when the phone has an account, named by the environment variable
	/// PLAY_GAMES_ACCOUNT. The service keeps each account's best score per leaderboard and the
	/// achievements it unlocked; it answers true only to a signed-in player.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		static readonly Dictionary<string, Dictionary<string, long>> leaderboards = new Dictionary<string, Dictionary<string, long>>();
		static readonly HashSet<(string, string)> achievements = new HashSet<(string, string)>();

		readonly LocalUser user = new LocalUser();

		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>
		/// Makes a signed-out platform the active one.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				if (!leaderboards.ContainsKey(board))
				{
					leaderboards[board] = new Dictionary<string, long>();
				}
				leaderboards[board].TryGetValue(user.account, out long best);
				leaderboards[board][user.account] = Math.Max(best, score);
				Console.WriteLine("Play Games: score " + score + " reported to " + board);
			}
			callback?.Invoke(user.authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated && progress >= 100)
			{
				achievements.Add((user.account, achievementID));
				Console.WriteLine("Play Games: achievement " + achievementID + " unlocked");
			}
			callback?.Invoke(user.authenticated);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Console.WriteLine("Play Games: leaderboard " + leaderboardId);
			if (leaderboards.TryGetValue(leaderboardId, out Dictionary<string, long> scores))
			{
				foreach (KeyValuePair<string, long> entry in scores.OrderByDescending(entry => entry.Value))
				{
					Console.WriteLine("  " + entry.Key + " " + entry.Value);
				}
			}
		}

		class LocalUser : ILocalUser
		{
			internal string account;

			public bool authenticated
			{
				get { return account != null; }
			}

			public void Authenticate(Action<bool> callback)
			{
				string phoneAccount = Environment.GetEnvironmentVariable("PLAY_GAMES_ACCOUNT");
				account = string.IsNullOrEmpty(phoneAccount) ? null : phoneAccount;
				Console.WriteLine(authenticated ? "Play Games: signed in as " + account : "Play Games: sign-in failed, no account on this phone");
				callback(authenticated);
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus
	{
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
