// Stand-in for Unity's Social API over the sign-in and achievements service (a plain stand-in, no
// service): sign-in answers yes unless a test's own call sets refuseSignIn; reports are recorded
// while signed in and answered false otherwise.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = !refuseSignIn;
				Debug.Log("[Social] sign-in " + (authenticated ? "accepted" : "refused"));
				callback(authenticated);
			}
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100; } }
		}

		/// <summary>Makes the next sign-ins refuse; only a test's own call sets it.</summary>
		public static bool refuseSignIn;

		static readonly LocalUser user = new LocalUser();
		static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				achievements[achievementID] = new Achievement { id = achievementID, percentCompleted = progress };
				Debug.Log("[Social] achievement " + achievementID + " at " + progress + "%");
			}
			callback(user.authenticated);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				scores[board] = score;
				Debug.Log("[Social] score " + score + " on " + board);
			}
			callback(user.authenticated);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(achievements.Values.ToArray<IAchievement>());
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("[Social] achievements: " + string.Join(", ", achievements.Values.Select(a => a.id + " " + a.percentCompleted + "%")));
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("[Social] leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}
	}
}
