// Stand-in for Unity's social platform (Game Center or Google Play Games): a local user that signs
// in while the device has a network; leaderboards, scores and achievements are printed.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ILeaderboard
	{
		string id { get; set; }
	}

	class LocalUser : ILocalUser
	{
		public bool authenticated { get; set; }

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in here depends only on internetReachability and calls back before Authenticate
			// returns, while the real platforms answer asynchronously.
			authenticated = Application.internetReachability != NetworkReachability.NotReachable;
			Console.WriteLine(authenticated ? "[social] signed in" : "[social] sign-in failed: no network");
			callback(authenticated);
		}
	}

	class Leaderboard : ILeaderboard
	{
		public string id { get; set; }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ILocalUser localUser = new LocalUser();

		internal static void Reset()
		{
			localUser = new LocalUser();
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("[social] leaderboard shown");
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("[social] score " + score + " reported to " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("[social] achievement " + achievementID + " at " + progress);
			callback(true);
		}
	}
}
