/*
 * Wraps the plugin's connection, manager and analytics singletons behind one persistent object
 * that callers reach through the lazily created instance property. Creating that object runs
 * Awake, which loads leaderboard and achievement data and builds the plus button. The show methods
 * start a sign-in when not connected, while unlocking and score submission call straight through
 * without checking the connection.
 */
using UnityEngine;

public class GPG_Services : MonoBehaviour {
	AN_PlusButton PlusButton = null;

	private static GPG_Services minstance = null;
	public static GPG_Services instance {
		get {
			// The first access builds a new object that survives scene loads, so later scenes
			// reuse the same component.
			if (minstance == null) {
				GameObject GPG_Instance = new GameObject ();
				GPG_Instance.name = "GPG_Services";
				DontDestroyOnLoad (GPG_Instance);
				GPG_Instance.AddComponent <GPG_Services> ();
				minstance = GPG_Instance.GetComponent <GPG_Services> ();
			}
			return minstance;
		}
	}

	void Awake ()
	{
		GooglePlayManager.Instance.LoadLeaderBoards();
		GooglePlayManager.Instance.LoadAchievements();
		InitGPlusButton ();
	}

	public void Init ()
	{
		AndroidGoogleAnalytics.Instance.StartTracking();
		AndroidGoogleAnalytics.Instance.SendEvent("No.of game sessions", "GAME SESSION", null);
	}

	public void SignIn ()
	{	
		GooglePlayConnection.Instance.Connect ();
	}

	public void SignOut ()
	{
		GooglePlayConnection.Instance.Disconnect ();
	}

	public void ShowAchievement ()
	{
		if (GooglePlayConnection.Instance.IsConnected)
		{
			GooglePlayManager.Instance.ShowAchievementsUI ();
		}
		else
		{
			// When not connected, this only starts a sign-in and does not show the achievements
			// UI, so the caller has to call again after connecting.
			SignIn ();
		}
	}
	
	public void UnlockAchievement (string Key)
	{
		GooglePlayManager.Instance.UnlockAchievementById (Key);
	}

	public void ShowLeaderBoard ()
	{
		if (GooglePlayConnection.Instance.IsConnected)
		{
			GooglePlayManager.Instance.ShowLeaderBoardById ("YOUR_LEADERBOARD_ID");
		}
		else
		{
			SignIn ();
		}
	}

	public void SubmitScore (int score)
	{
		GooglePlayManager.Instance.SubmitScoreById ("YOUR_LEADERBOARD_ID", score);
	}

	private void InitGPlusButton() {

		string pageToPlusUrl = "https://plus.google.com/u/0/b/YOUR_PLUS_PAGE_ID/YOUR_PLUS_PAGE_ID/about";
		PlusButton = new AN_PlusButton(pageToPlusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
		PlusButton.SetGravity(TextAnchor.UpperLeft);
		
	}
	// G Services like Plus 1 button
	public void ShowGPlusButton() {
		PlusButton.Show();
	}
	
	public void HideGPlusButton() {	
		PlusButton.Hide();
	}

}
