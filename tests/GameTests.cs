// One short test for each thing the game does, then the rules those rest on. Each test builds its level with the
// example's own level building and drives the game's scripts with the example's input, from a fresh state.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static state (objects, PlayerPrefs, Application, Time, Console), which is why the
/// assembly turns off test parallelization.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Everything the game prints during the test goes here.
	/// </summary>
	StringWriter output = new StringWriter();

	Example game;

	public GameTests()
	{
		// xUnit builds a new instance for each test, so this resets what the last test left:
		// PlayerPrefs and the ad counters are static and outlive a test.
		PlayerPrefs.DeleteAll();
		Airpush.airpush_repeater = 2;
		Startaps.startaps_repeater = 0;
		Console.SetOut(output);
	}

	void Play(string level, bool android = false)
	{
		game = new Example(android);
		game.Load(level);
		game.Wait(Example.settle);
	}

	int Count(string text)
	{
		// Counts lines that contain the text, not occurrences; a line is counted once whatever
		// else it says.
		return output.ToString().Split('\n').Count(line => line.Contains(text));
	}

	static bool Shows(string name)
	{
		// True only for an object that is active in the hierarchy, since Find skips the rest.
		return GameObject.Find(name) != null;
	}

	static string Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		GUIText text = go.GetComponent<GUIText>();
		GUITexture texture = go.GetComponent<GUITexture>();
		// A GUIText's text wins, then a GUITexture's texture name, then the renderer's main
		// texture; an absent or inactive object throws.
		return text != null ? text.text : (texture != null ? texture.texture : go.renderer.material.mainTexture).name;
	}

	static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	static bool Music(string name)
	{
		return GameObject.Find(name).GetComponent<AudioSource>().isPlaying;
	}

	[Fact]
	public void FirstRunWritesTheSettingsAndMusicFollowsThem()
	{
		Play("0");
		Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { "sound", "Music", "team_selected", "status_tounament" }.Select(Pref));
		Assert.Equal(1, Count("sound: swipe"));
		Assert.True(Music("music"));
		PlayerPrefs.SetInt("Music", 0);
		GameObject.Find("music").SendMessage("music_off");
		Assert.False(Music("music"));
		PlayerPrefs.SetInt("Music", 1);
		GameObject.Find("music").SendMessage("music_on");
		Assert.True(Music("music"));
	}

	[Fact]
	public void FirstRunSettingsAreWrittenOnceAndOffMeansSilent()
	{
		Play("0");
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("team_selected", 1);
		PlayerPrefs.SetInt("status_tounament", 3);
		// Cleared so that Count sees only the second run.
		output.GetStringBuilder().Clear();
		Play("0");
		game.Command("hover play");
		Assert.Equal(new[] { 0, 0, 1, 3 }, new[] { "sound", "Music", "team_selected", "status_tounament" }.Select(Pref));
		Assert.False(Music("music"));
		Assert.Equal(0, Count("sound: "));
	}

	[Fact]
	public void ButtonsLightUpWhilePointedAndClick()
	{
		Play("0");
		game.Hover("play");
		Assert.Equal("play_selected", Shown("play"));
		game.Hover("exit");
		Assert.Equal("play", Shown("play"));
		game.Command("click setting");
		game.Hover("setting_back");
		Assert.Equal("setting_back_selected", Shown("setting_back"));
		game.Load("selectyourteam");
		game.Hover("team_next");
		Assert.Equal("team_next_selected", Shown("team_next"));
		game.Load("selectyouroponents");
		game.Hover("p_up");
		Assert.Equal(6, Count("sound: click"));
	}

	[Fact]
	public void OnAPhoneMenusTakeTapsAndIgnoreTheMouse()
	{
		Play("0", true);
		game.Hover("exit");
		// A mouse release sent straight to the button on a phone must leave its texture unchanged.
		GameObject.Find("exit").SendMessage("OnMouseUp");
		Assert.Equal("exit", Shown("exit"));
		game.Tap("exit", TouchPhase.Began);
		Assert.Equal("exit_selected", Shown("exit"));
		// No line containing "exit" may have been printed while the finger is still down.
		Assert.Equal(0, Count("exit"));
		game.Tap("exit", TouchPhase.Ended);
		Assert.Equal("exit", Shown("exit"));
		Assert.Equal(1, Count("exit"));
		game.Command("click setting");
		GameObject.Find("adsfree").SendMessage("OnMouseUp");
		Assert.Equal(0, Count("open: "));
		game.Command("click adsfree");
		Assert.Equal(1, Count("open: "));
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels()
	{
		Play("0");
		game.Click("play");
		Assert.True(Shows("loading"));
		// The level change is expected to come shortly after the loading screen shows, within
		// these two frames.
		game.Wait(0.1f);
		Assert.Equal("selectyourteam", game.level);
		PlayerPrefs.SetInt("team_selected", 1);
		PlayerPrefs.SetInt("status_tounament", 3);
		PlayerPrefs.SetInt("playerteam", 2);
		game.Command("click quickplay");
		// Level, pref and count are compared in one array, so a failure shows all three.
		Assert.Equal(new object[] { "selectyouroponents", 0, 1 }, new object[] { game.level, Pref("is_tounament_match"), Count("Startaps start = 0") });
		game.Load("selectyourteam");
		game.Command("click newtournament");
		Assert.Equal(new object[] { "tournament", 2, 1, 2, 1 }, new object[] { game.level, Pref("is_tounament_match"), Pref("status_tounament"), Pref("player_tournament"), Count("setUpstartAppinstitialAppAd") });
		game.Load("selectyourteam");
		PlayerPrefs.SetInt("is_tounament_match", 0);
		game.Command("click tournament");
		Assert.Equal(new object[] { "tournament", 2 }, new object[] { game.level, Pref("is_tounament_match") });
		game.Load("0");
		game.Command("click moregames");
		Assert.Equal("moregames", game.level);
		game.Command("click back");
		Assert.Equal("0", game.level);
	}

	[Fact]
	public void ChildWindowsBlockTheMenuUntilShortlyAfterTheyClose()
	{
		Play("0");
		game.Command("click setting");
		Assert.True(Shows("setting_window"));
		Assert.Equal(1, Count("Startaps start = 0"));
		game.Command("click moreapps");
		game.Command("click setting_back");
		Assert.False(Shows("setting_window"));
		game.Command("click helpgame");
		Assert.True(Shows("help_window"));
		game.Click("help_close");
		// Expected: a click this soon after the help window closes opens nothing, and one 0.3 s
		// later opens the link.
		game.Wait(0.1f);
		game.Click("moreapps");
		Assert.False(Shows("help_window"));
		Assert.Equal(0, Count("open: "));
		game.Wait(0.3f);
		game.Click("moreapps");
		Assert.Equal(1, Count("open: "));
		game.Load("1");
		game.Command("click close");
		Assert.False(Shows("window"));
	}

	[Fact]
	public void StoreLinksOpenTheStore()
	{
		Play("0");
		game.Command("click moreapps");
		game.Command("click rateus");
		game.Command("click setting");
		game.Command("click adsfree");
		Assert.Equal(1, Count("store/search?q=examplestudio"));
		Assert.Equal(1, Count("details?id=com.example.football.free"));
		Assert.Equal(1, Count("details?id=com.example.football.adsfree"));
	}

	[Fact]
	public void ExitLogsAndTheBackKeyQuits()
	{
		Play("0", true);
		game.Command("click exit");
		Assert.Equal(1, Count("exit"));
		Assert.False(Application.quit);
		game.Back();
		Assert.True(Application.quit);
	}

	[Fact]
	public void TheBackKeyQuitsOnlyFromThePhonesMenuWithNoWindowOpen()
	{
		Play("0", true);
		game.Command("click helpgame");
		game.Command("back");
		Assert.False(Shows("help_window"));
		game.Command("click setting");
		Assert.True(Shows("setting_window"));
		game.Back();
		Assert.False(Shows("setting_window"));
		Assert.False(Application.quit);
		game.Load("selectyourteam");
		game.Back();
		Assert.False(Application.quit);
		// Off the phone, the back key must not quit even from the main menu.
		Play("0");
		game.Back();
		Assert.False(Application.quit);
	}

	[Fact]
	public void NextShowsTheNextTeam()
	{
		Play("selectyourteam");
		game.Command("click team_next");
		Assert.Equal(1, Pref("playerteam"));
		Assert.Equal(new[] { "flag_Germany", "uniform_Germany", "Germany" }, new[] { "flag", "goalkeeper", "team_name" }.Select(Shown));
	}

	[Fact]
	public void NextAndBackWrapBetweenTheFirstAndLastTeam()
	{
		// From 8, two Nexts reach 9 and then wrap to 0 (Brazil); Back wraps from 0 to 9.
		PlayerPrefs.SetInt("playerteam", 8);
		Play("selectyourteam");
		game.Command("click team_next");
		game.Command("click team_next");
		Assert.Equal("Brazil", Shown("team_name"));
		game.Command("click team_back");
		Assert.Equal(9, Pref("playerteam"));
	}

	[Fact]
	public void ASideStepsPastTheOtherSidesTeam()
	{
		PlayerPrefs.SetInt("oppentsteam", 1);
		Play("selectyouroponents");
		game.Command("click p_up");
		// From 0 the player would step to 1, but the opponent holds 1, so it steps on to 2
		// (Italy).
		Assert.Equal(new[] { "flag_Italy", "flag_Italy" }, new[] { "selectionmenu/player", "flag" }.Select(Shown));
		game.Command("click op_down");
		Assert.Equal(new[] { 2, 0 }, new[] { Pref("playerteam"), Pref("oppentsteam") });
		Assert.Equal("flag_Brazil", Shown("selectionmenu/opponent"));
	}

	/// <summary>
	/// Columns: the button, the starting player and opponent teams, then both teams after one
	/// click. In the first row the player steps to 9, finds the opponent there and wraps on to 0.
	/// </summary>
	[Theory]
	[InlineData("p_up", 8, 9, 0, 9)]
	[InlineData("p_up", 9, 0, 1, 0)]
	[InlineData("p_down", 3, 2, 1, 2)]
	[InlineData("p_down", 1, 0, 9, 0)]
	[InlineData("p_down", 0, 9, 8, 9)]
	[InlineData("op_up", 0, 9, 0, 1)]
	[InlineData("op_down", 3, 4, 3, 2)]
	[InlineData("op_down", 9, 0, 9, 8)]
	public void ASideWrapsAtBothEnds(string button, int player, int opponent, int playerAfter, int opponentAfter)
	{
		PlayerPrefs.SetInt("playerteam", player);
		PlayerPrefs.SetInt("oppentsteam", opponent);
		Play("selectyouroponents");
		game.Command("click " + button);
		Assert.Equal(new[] { playerAfter, opponentAfter }, new[] { Pref("playerteam"), Pref("oppentsteam") });
	}

	[Fact]
	public void AFlagChangesAfterItsOutAnimationAndNoStepWhileItRuns()
	{
		Play("selectyouroponents");
		// The second click comes while the first one's flag animation is expected to run, so it
		// must be ignored.
		game.Click("op_up");
		game.Wait(0.1f);
		game.Click("op_up");
		Assert.Equal(1, Pref("oppentsteam"));
		Assert.Equal("flag_Brazil", Shown("selectionmenu/opponent"));
		game.Wait(Example.settle);
		Assert.Equal("flag_Germany", Shown("selectionmenu/opponent"));
	}

	[Fact]
	public void PlayStartsTheMatchAndBackReturns()
	{
		Play("selectyouroponents");
		game.Command("click back");
		Assert.Equal("selectyourteam", game.level);
		game.Load("selectyouroponents");
		game.Command("click play");
		Assert.Equal("1", game.level);
	}

	[Fact]
	public void ANewTournamentDrawsFourOpponents()
	{
		PlayerPrefs.SetInt("playerteam", 3);
		PlayerPrefs.SetInt("status_tounament", 1);
		int[] drawn = null;
		// The draw is random, so it is repeated; each time the four opponents and the player's
		// team 3 must be five different teams.
		for (int draw = 0; draw < 10; draw++)
		{
			PlayerPrefs.SetInt("team_selected", 0);
			Play("tournament");
			drawn = new[] { "group1", "group2", "semifinal", "final" }.Select(round => Pref("oponent__" + round)).ToArray();
			Assert.Equal(5, drawn.Append(3).Distinct().Count());
		}
		Assert.Equal(1, Pref("team_selected"));
		// Spain is teams[3], the player's team.
		Assert.Equal(new[] { "Spain", "flag_" + Example.teams[drawn[1]], Example.teams[drawn[1]], "" }, new[] { "round1_player_name", "round2_opponent_flag", "round2_opponent_name", "round3_opponent_name" }.Select(Shown));
		Assert.True(Shows("round1_frame"));
		Assert.False(Shows("round3_opponent_flag"));
	}

	[Fact]
	public void PlayedRoundsShowTheirResultsAndTheDrawIsKept()
	{
		PlayerPrefs.SetInt("team_selected", 1);
		PlayerPrefs.SetInt("oponent__group1", 1);
		PlayerPrefs.SetInt("oponent__group2", 2);
		PlayerPrefs.SetInt("oponent__semifinal", 3);
		PlayerPrefs.SetInt("oponent__final", 4);
		PlayerPrefs.SetInt("status_tounament", 4);
		PlayerPrefs.SetInt("player_win0", 1);
		PlayerPrefs.SetInt("player_win1", 2);
		Play("tournament");
		// The first two rounds show the stored winners, the third a draw, and the unplayed fourth
		// nothing.
		Assert.Equal(new[] { "Brazil Win", "Italy Win", "WithDraw", "", "France" }, new[] { "round1_result", "round2_result", "round3_result", "round4_result", "round4_opponent_name" }.Select(Shown));
		Assert.True(Shows("round4_opponent_flag"));
		Assert.True(Shows("round4_frame"));
		Assert.Equal(1, Pref("oponent__group1"));
	}

	[Fact]
	public void TournamentButtonsShowOnlyDuringATournament()
	{
		Play("selectyourteam");
		Assert.False(Shows("tournament"));
		PlayerPrefs.SetInt("team_selected", 1);
		Play("selectyourteam");
		Assert.True(Shows("tournament"));
	}

	[Fact]
	public void StageMusicPlaysAtOnceWhileMusicIsOn()
	{
		PlayerPrefs.SetInt("Music", 1);
		game = new Example(false);
		game.Load("1");
		// One frame is enough, as Start runs on the first frame.
		game.Frame();
		Assert.True(Music("stage"));
		PlayerPrefs.SetInt("Music", 0);
		GameObject.Find("stage").SendMessage("music_off");
		Assert.False(Music("stage"));
		PlayerPrefs.SetInt("Music", 1);
		GameObject.Find("stage").SendMessage("musiccc_on");
		Assert.True(Music("stage"));
	}

	[Fact]
	public void NoStageMusicWhileOffAndALaterStageWaits()
	{
		Play("1");
		Assert.False(Music("stage"));
		PlayerPrefs.SetInt("Music", 1);
		game.Load("1");
		GameObject.Find("stage").GetComponent<StageMusic>().is_stage_1_sound = false;
		// Music is expected to start between 5.8 and 5.9 s after this stage loads.
		game.Wait(5.8f);
		Assert.False(Music("stage"));
		game.Wait(0.1f);
		Assert.True(Music("stage"));
	}

	[Fact]
	public void LoadingHidesThePlayers()
	{
		Play("1");
		Assert.False(Shows("player"));
		Assert.False(Shows("opponent"));
	}

	[Fact]
	public void AdsShowOnTheirTurn()
	{
		Play("0", true);
		Assert.Equal(1, Count("setUpAirpushinstitialAppAd"));
		for (int call = 1; call <= 3; call++)
		{
			game.Command("click setting");
			game.Command("click setting_back");
			// Integer division gives 0, 0, 1: the ad is expected on the third opening of the
			// setting window only.
			Assert.Equal(call / 3, Count("setUpstartAppinstitialAppAd"));
		}
	}

	[Fact]
	public void AirpushShowsOnEveryThirdStartOnlyOnAPhone()
	{
		Play("0");
		Assert.Equal(0, Count("setUpAirpushinstitialAppAd"));
		for (int start = 1; start <= 4; start++)
		{
			// Only these four phone starts count; the start above is off the phone and is expected
			// to show no ad.
			Play("0", true);
		}
		Assert.Equal(2, Count("setUpAirpushinstitialAppAd"));
	}
}
