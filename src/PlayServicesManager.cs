/*
 * Wraps Unity's Social API: it opens the leaderboard and achievement screens, reports an
 * achievement at 100 percent progress, and submits scores to the one leaderboard id. Each report
 * logs whether it succeeded.
 */
using UnityEngine;

/// <summary>
/// Leaderboard and achievements through the sign-in service.
/// </summary>
public class PlayServicesManager
{
	public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID_LEVELS";

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public static void ShowAchievement()
	{
		Social.ShowAchievementsUI();
	}

	public static void UnlockAchievement(string id)
	{
		Social.ReportProgress(id, 100.0, (bool success) => Debug.Log("Achievement " + id + " unlocked: " + success));
	}

	public static void SubmitScore(int score)
	{
		Social.ReportScore(score, LEADERBOARD_ID, (bool success) => Debug.Log("Score " + score + " submitted: " + success));
	}
}
