// Stand-in for Unity's Social API on Game Center (UnityEngine.Social and the UnityEngine.SocialPlatforms interfaces):
// a plain sign-in. The local user authenticates at once; the best score reported to each leaderboard and achievement
// progress are kept here (reportedScores, reportedProgress) and a leaderboard's LoadScores gives the local user's best
// score back. The Show*UI calls show nothing.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		IUserProfile[] friends { get; }
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; set; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}

	public interface IAchievement
	{
	}

	public interface IAchievementDescription
	{
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static Dictionary<string, long> reportedScores = new Dictionary<string, long>();    // by leaderboard id
		public static Dictionary<string, double> reportedProgress = new Dictionary<string, double>(); // by achievement id

		static LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		internal static void Reset() { reportedScores.Clear(); reportedProgress.Clear(); user = new LocalUser(); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!reportedScores.TryGetValue(board, out best) || score > best)
				reportedScores[board] = score;
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reportedProgress[achievementID] = progress;
			callback(true);
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		public static void ShowAchievementsUI()
		{
		}

		public static void ShowLeaderboardUI()
		{
		}

		class LocalUser : ILocalUser
		{
			public string id { get { return "local"; } }
			public bool authenticated { get; private set; }
			public IUserProfile[] friends { get { return new IUserProfile[0]; } }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public IScore[] scores { get; private set; }

			public void LoadScores(Action<bool> callback)
			{
				long value;
				scores = reportedScores.TryGetValue(id, out value) ? new IScore[] { new Score { userID = user.id, value = value } } : new IScore[0];
				callback(true);
			}
		}
	}
}
