// Stand-in for the sign-in and leaderboard service's SDK (see README.md): the phone's account is PLAY_GAMES_ACCOUNT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// Signing in succeeds when the phone has an account, named by the environment variable
	/// PLAY_GAMES_ACCOUNT. The service keeps, in playgames.txt in the working directory, each
	/// account's best score per leaderboard and the achievements it unlocked; it answers true only
	/// to a signed-in player.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		const string Path = "playgames.txt";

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

		/// <summary>
		/// The service's records, one a line: score, leaderboard, account, best score; or
		/// achievement, achievement id, account.
		/// </summary>
		static List<string[]> Records()
		{
			return File.Exists(Path) ? File.ReadAllLines(Path).Select(line => line.Split('\t')).ToList() : new List<string[]>();
		}

		static void Keep(List<string[]> records)
		{
			File.WriteAllLines(Path, records.Select(record => string.Join("\t", record)));
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				List<string[]> records = Records();
				string[] best = records.FirstOrDefault(record => record[0] == "score" && record[1] == board && record[2] == user.account);
				records.Remove(best);
				records.Add(new[] { "score", board, user.account, Math.Max(score, best == null ? score : long.Parse(best[3])).ToString() });
				Keep(records);
				Console.WriteLine("Play Games: score " + score + " reported to " + board);
			}
			callback?.Invoke(user.authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated && progress >= 100)
			{
				List<string[]> records = Records();
				records.RemoveAll(record => record[0] == "achievement" && record[1] == achievementID && record[2] == user.account);
				records.Add(new[] { "achievement", achievementID, user.account });
				Keep(records);
				Console.WriteLine("Play Games: achievement " + achievementID + " unlocked");
			}
			callback?.Invoke(user.authenticated);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Console.WriteLine("Play Games: leaderboard " + leaderboardId);
			foreach (string[] record in Records().Where(record => record[0] == "score" && record[1] == leaderboardId).OrderByDescending(record => long.Parse(record[3])))
			{
				Console.WriteLine("  " + record[2] + " " + record[3]);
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
