// Stand-in for the Android Native plug-in's Google Play Games services, Google Analytics, +1 button and
// share intent. No Google service is reached: sign-in is local, boards and achievements are kept in
// memory, and what would be shown or sent is written to the log.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public bool IsConnected { get; private set; }
	public void Connect() { IsConnected = true; Debug.Log("Google Play: signed in"); }
	public void Disconnect() { IsConnected = false; Debug.Log("Google Play: signed out"); }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();
	readonly HashSet<string> unlocked = new HashSet<string>();

	public void LoadLeaderBoards() { }
	public void LoadAchievements() { }
	public void ShowAchievementsUI() { Debug.Log("Achievements: " + string.Join(", ", unlocked)); }
	public void UnlockAchievementById(string achievementId) { unlocked.Add(achievementId); }

	public void ShowLeaderBoardById(string leaderboardId)
	{
		bestScores.TryGetValue(leaderboardId, out int best);
		Debug.Log("Leaderboard " + leaderboardId + ": best " + best);
	}

	public void SubmitScoreById(string leaderboardId, int score)
	{
		if (!bestScores.TryGetValue(leaderboardId, out int best) || score > best)
			bestScores[leaderboardId] = score;
	}
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking() { }
	public void SendEvent(string category, string action, string label) { Debug.Log("Analytics: " + category + " / " + action + " / " + label); }
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject) { Debug.Log("Share: " + caption + ": " + message); }
}

public enum AN_PlusBtnSize { SIZE_STANDARD }
public enum AN_PlusBtnAnnotation { ANNOTATION_BUBBLE }

public class AN_PlusButton
{
	readonly string url;
	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation) { this.url = url; }
	public void SetGravity(TextAnchor gravity) { }
	public void Show() { Debug.Log("+1 button shown: " + url); }
	public void Hide() { Debug.Log("+1 button hidden"); }
}
