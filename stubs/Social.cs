// Stand-in for the sign-in, leaderboard and achievement service behind Unity's Social API. The local
// user is signed in once Authenticate is called; reports are kept here and each callback answers
// true; the two Show calls print what was kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine("[social] signed in");
				callback(true);
			}
		}

		static LocalUser s_LocalUser = new LocalUser();
		static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();
		static readonly Dictionary<string, double> s_Achievements = new Dictionary<string, double>();

		public static ILocalUser localUser
		{
			get { return s_LocalUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			s_Scores[board] = score;
			Console.WriteLine("[social] score " + score + " on " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			s_Achievements[achievementID] = progress;
			Console.WriteLine("[social] achievement " + achievementID + " at " + progress);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("[social] leaderboard: " + string.Join(", ", s_Scores.Select(pair => pair.Key + " " + pair.Value)));
		}

		public static void ShowAchievementsUI()
		{
			Console.WriteLine("[social] achievements: " + string.Join(", ", s_Achievements.Select(pair => pair.Key + " " + pair.Value)));
		}

		internal static void Reset()
		{
			s_LocalUser = new LocalUser();
			s_Scores.Clear();
			s_Achievements.Clear();
		}
	}
}
