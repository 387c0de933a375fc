/*
 * Plays scripted command lines through Program.Step against a freshly loaded Level and checks the
 * returned summaries and the console log. The constructor resets static state before each test,
 * because preferences, time, level and coins outlive a scene load. It also captures console output
 * so that sounds and ads can be counted. Each Screen case gives a regex that must match the
 * summary after its last line.
 */
using UnityEngine;
using Xunit;
using static Program;

public class LevelTests
{
	StringWriter log = new ();

	public LevelTests ()
	{
		Console.SetOut (log);
		PlayerPrefs.SetInt (GlobalVariables.sTotalUnlockedLevels, 0);
		Time.time = 0;
		InGameUI.currentTime = -60;
		GlobalVariables.iCurrentLevel = 1;
		GameManager.Instance.totalCoins = 0;
		Load ();
	}

	/// <summary>
	/// Runs every line in order and keeps only the last summary.
	/// </summary>
	string Play (params string[] lines) => lines.Select (Step).ToArray ()[^1];

	/// <summary>
	/// Splitting on the text gives one more piece than there are occurrences; two matches give
	/// three pieces.
	/// </summary>
	int Count (string text) => log.ToString ().Split (text).Length - 1;

	[Theory]
	[InlineData ("Time 02:10", "wait 10", "OnClick Pause", "wait 10", "OnClick pClose", "wait 10")]
	[InlineData ("Time 02:20", "wait 10", "OnClick Pause", "OnClick pRetry", "wait 10")]
	[InlineData ("Loading for Menu", "OnClick Pause", "OnClick pHome")]
	[InlineData ("Loading for Menu", "touch Finish", "OnClick LF_Close")]
	[InlineData ("Loading for Menu", "touch Finish", "OnClick LC_Close")]
	[InlineData ("Loading for Upgrade", "touch Finish", "OnClick LC_Next")]
	[InlineData ("unlocked 1, Time_text", "touch Finish", "OnClick LF_Retry")]
	[InlineData ("Level, dist 50,", "AnchorDown", "wait 5", "AnchorUp", "wait 5")]
	[InlineData (" 2/3$", "touch Star", "touch Star")]
	[InlineData ("camera <0, 4\\.99\\d+, 35\\.3", "wait 5")]
	public void Screen (string screen, params string[] lines)
	{
		Assert.Matches (screen, Play (lines));
		// Each sequence, including the paused ones, must end with time at normal speed and the
		// game not over.
		Assert.Equal (1, Time.timeScale);
		Assert.False (GameManager.Instance.isGameOver);
	}

	[Fact]
	public void TimeOutFailsOnce ()
	{
		Assert.Contains ("LF_Coins 0, LF_TotalCoins 0, LF_Distance 3.00 Km", Play ("wait 150", "wait 5"));
		// The log holds "Playing Game over" each time that source plays, since Play writes the tag
		// of the source.
		Assert.Equal (1, Count ("Game over"));
	}

	[Fact]
	public void AdsAtMostOnceAMinuteUnlessNoAds ()
	{
		Play ("touch Finish", "wait 3", "OnClick pRetry", "touch Finish", "wait 60");
		PlayerPrefs.SetInt (GlobalVariables.NoAdsDone, 1);
		Play ("OnClick pRetry", "touch Finish", "wait 3");
		Assert.Equal (1, Count ("Ad shown"));
	}

	[Fact]
	public void FinishUnlocksTheNextLevel ()
	{
		Assert.Matches ("Level, dist 0, .* level 2, unlocked 1, LC_PopUp, LC_Coins 100, LC_TotalCoins 100, .* Time 02:30", Play ("touch Finish", "wait 5"));
		GlobalVariables.iCurrentLevel = GlobalVariables.iTotalLevels;
		// At the last level, the expected summary wraps to level 1 and leaves unlocked at 1, while
		// coins add up to 200.
		Assert.Matches ("level 1, unlocked 1, LC_PopUp, .* LC_TotalCoins 200", Play ("OnClick pRetry", "touch Finish"));
	}

	[Fact]
	public void SoundButtonSilencesSound ()
	{
		Play ("OnClick pSound", "OnClick Horn", "touch Finish", "OnClick pSound", "OnClick Horn");
		Assert.Equal ("Playing Horn", log.ToString ().Trim ());
	}
}
