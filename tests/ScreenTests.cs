/*
 * Tests the screens between levels: game over, loading, victory, mission-completed statistics and
 * the finished-game slides, plus the comparers that sort scores and survival attacks. Load places
 * each screen alone in one scene of a seven-scene build order and loads it. Taps and keys then
 * choose a button, and Loaded shows which scene the screen went on to. Statics such as kill counts
 * and flags are set before Load so that the screen's first frame sees them.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	static int Loaded
	{
		get { return Application.loadedLevel; }
	}

	[Fact]
	public void GameOverSetsMusicVolumeRetryLoadsCheckpoint()
	{
		PlayerPrefs.SetFloat("music_volume", 0.5f);
		PlayerPrefs.SetInt("checkpoint_level", 5);
		AudioSource music = null;
		Load(3, () =>
		{
			music = Add<AudioSource>("Music");
			Add<gui_game_over_level>("GameOver");
		});
		// The music volume comes from the saved 0.5, and the music ignores the listener volume.
		Assert.True(music.volume == 0.5f && music.ignoreListenerVolume);
		Engine.Tap(160, 375); // Retry
		Engine.Frame();
		// Retry loads the saved checkpoint level, 5.
		Assert.Equal(5, Loaded);
	}

	[Fact]
	public void GameOverExitByArrowAndReturnLoadsMainMenu()
	{
		Load(3, () => Add<gui_game_over_level>("GameOver"));
		Time.timeScale = 0;
		// Down moves the focus to Exit and Return presses it, even with time stopped. The time
		// scale is then set back to 1.
		Engine.PressKey(KeyCode.DownArrow);
		Engine.Frame();
		Engine.PressKey(KeyCode.Return);
		Engine.Frames(2);
		Assert.True(Drawn("Loading..."));
		Assert.Equal(1, Loaded);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LoadingScreenLoadsNextSceneOnSixthGuiPass()
	{
		Load(0, () => Add<gui_loading_screen>("loading"));
		// Five frames show the loading text; the sixth frame loads scene 1.
		Engine.Frames(5);
		Assert.True(Drawn("Loading..."));
		Assert.Equal(0, Loaded);
		Engine.Frame();
		Assert.Equal(1, Loaded);
	}

	[Fact]
	public void VictoryLoadsMissionCompletedSceneEvenWhilePaused()
	{
		Load(5, () => Add<gui_victory>("Victory"));
		player_controller.WorldPause(true);
		// The victory screen loads its scene even while the world is paused, and it restores the
		// time scale.
		gui_victory.s_instance.gameObject.active = true;
		Engine.Frame();
		Assert.Equal(globals.s_victory_level_ix, Loaded);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissionCompletedShowsTheatreKillRatesAndContinues()
	{
		player_controller.s_player_score = 1200;
		player_controller.s_player_coins = 35;
		globals.s_stats_killed = new[] { 0, 3, 5 };
		globals.s_stats_spawned = new[] { 0, 8, 5 };
		gui_victory_level.s_stats_type_name = "sea";
		PlayerPrefs.SetInt("checkpoint_level", 6);
		Load(2, () => Add<gui_victory_level>("Victory", v =>
		{
			v.enemy_textures = Textures("plane", "tank", "boat");
			v.enemy_textures_sea = Textures("sea0", "sea1", "sea2");
		}));
		Engine.Frame();
		// Kill rates: tanks 3 of 8 is 37.5, shown as 37 %; boats 5 of 5 is 100 %; overall 8 of 13
		// is 61.5, shown as 61 %. Type 0 spawned none, and the sea theatre draws sea textures, so
		// tank is not drawn.
		foreach (string text in new[] { "1200", "35", "sea1", "37 %", "sea2", "100 %", "Kill Percentage:   61 %" })
			Assert.True(Drawn(text), text);
		Assert.False(Drawn("tank"));
		Engine.PressKey(KeyCode.Return);
		Engine.Frames(2);
		// Return continues to the saved checkpoint level, 6.
		Assert.Equal(6, Loaded);
	}

	[Fact]
	public void MissionCompletedSkipsUnspawnedTypesDemoLoadsLast()
	{
		globals.s_stats_killed = new[] { 9, 2, 0, 1 };
		globals.s_stats_spawned = new[] { 9, 0, 4, 0 };
		gui_victory_level.s_show_full_version_info = true;
		gui_victory_finished_game_level.s_from_main_menu = true;
		Load(2, () => Add<gui_victory_level>("Victory", v => v.enemy_textures = Textures("t0", "t1", "t2", "t3")));
		Engine.Frame();
		// Type 0 is left out even though it spawned 9, and types 1 and 3 spawned none. So only t2
		// shows, with 0 of 4 killed, which is 0 %.
		Assert.True(Drawn("t2") && Drawn("Kill Percentage:   0 %"));
		Assert.False(Drawn("t0") || Drawn("t1") || Drawn("t3"));
		Engine.Tap(160, 445); // Continue
		Engine.Frame();
		// Continue loads scene 6, the last in the build order, and clears the from-main-menu flag.
		Assert.Equal(6, Loaded);
		Assert.False(gui_victory_finished_game_level.s_from_main_menu);
	}

	[Fact]
	public void FinishedGameSlidesCrossFadeAndReturnMarksGameOver()
	{
		Load(6, () => Add<gui_victory_finished_game_level>("End", e => e.screen_textures = Textures("s0", "s1", "s2")));
		// At 200 frames (4 s) only the first slide shows. 15 frames later it cross-fades with the
		// second, and by frame 700 the third is fading back into the first.
		Engine.Frames(200);
		Assert.True(Drawn("s0") && !Drawn("s1"));
		Engine.Frames(15);
		Assert.True(Drawn("s0") && Drawn("s1") && !Drawn("s2"));
		Engine.Frames(485);
		Assert.True(Drawn("s2") && Drawn("s0") && !Drawn("s1"));
		Engine.Tap(240, 440); // Return to Main Menu
		Engine.Frame();
		Assert.Equal(1, Loaded);
		// Returning to the main menu marks the game as over.
		Assert.True(gui_main_menu.s_game_over);
	}

	[Fact]
	public void FinishedGameDemoOffersBackAndContinue()
	{
		globals.s_demo = gui_victory_finished_game_level.s_from_main_menu = true;
		Load(6, () => Add<gui_victory_finished_game_level>("End", e => e.screen_textures = Textures("s0")));
		// Get Full Version is expected to write OpenURL to the console.
		Assert.Contains("OpenURL", Log(() => Engine.Tap(240, 450))); // Get Full Version
		Engine.Tap(80, 450); // Back
		Engine.Frame();
		Assert.Equal(1, Loaded);
		// Going back from the demo ending does not mark the game as over.
		Assert.False(gui_main_menu.s_game_over);

		gui_victory_finished_game_level.s_from_main_menu = false;
		PlayerPrefs.SetInt("checkpoint_level", 5);
		Load(6, () => Add<gui_victory_finished_game_level>("End", e => e.screen_textures = Textures("s0")));
		// Continue on higher difficulty goes to the saved level, 5.
		Engine.Tap(80, 440); // Continue on higher difficulty
		Engine.Frame();
		Assert.Equal(5, Loaded);
	}

	[Fact]
	public void ScoresSortHighestFirst()
	{
		ArrayList list = new ArrayList();
		foreach (int score in new[] { 10, 30, 20 })
			list.Add(new PlayerScoreData { score = score });
		// Highest score first: 10, 30, 20 sorts to 30, 20, 10.
		list.Sort(new ScoreComparer());
		Assert.Equal(new[] { 30, 20, 10 }, list.Cast<PlayerScoreData>().Select(d => d.score));
	}

	[Fact]
	public void EqualScoresCompareEqual()
	{
		Assert.Equal(0, new ScoreComparer().Compare(new PlayerScoreData { score = 7 }, new PlayerScoreData { score = 7 }));
	}

	[Fact]
	public void SurvivalAttacksSortByTemplateName()
	{
		ArrayList list = new ArrayList();
		foreach (string name in new[] { "wave_c", "wave_a", "wave_b" })
			list.Add(new SurvivalAttackInfo { attack_template = Add<attack_spline>(name) });
		// Attacks sort by the name of their template object.
		list.Sort(new SurvivalAttackNameComparer());
		Assert.Equal(new[] { "wave_a", "wave_b", "wave_c" }, list.Cast<SurvivalAttackInfo>().Select(a => a.attack_template.gameObject.name));
	}
}
