/*
 * Checks that both splash scenes lead into the game and reach Home once the intro ends, and that
 * skipping the intro also reaches Home with no skip button shown.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData("logo")]
	[InlineData("googlelogo")]
	public void SplashLoadsTheGameAndTheIntroEndsAtHome(string splash)
	{
		Session.Start(splash);
		// The game's log output is captured across 1200 frames so the splash's completion message
		// can be checked.
		string log = Session.Log(() => Host.RunFrames(1200));
		Assert.Contains("Complete Logo", log);
		Assert.Equal(GameState.Home, Session.State);
		Assert.True(Session.Shown("Home"));
	}

	[Fact]
	public void SkippingTheIntroEndsAtHome()
	{
		Session.Start();
		// Unlike Session.Home, which skips after one frame, this skips 160 frames in.
		Host.RunFrames(160);
		Scenes.Click("Intro", "SkipIntro");
		Assert.Equal(GameState.Home, Session.State);
		Assert.True(Session.Shown("Home"));
		Assert.False(Session.Shown("SkipButton"));
	}
}
