/*
 * Runs one xUnit scenario for each screen of the game through the Play base. Each test seeds
 * PlayerPrefs with Start and drives commands and frame waits with Do, Tap or the Endless and
 * Mission helpers. It then checks labels, sprites, saved prefs and the loaded scene. Restart
 * reloads a scene over the same prefs file, so values saved by one step are what the next screen
 * reads.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job that the game offers.</summary>
public class JobTests : Play
{
	[Fact]
	public void LogoFadesInAndOutThenOpensMain()
	{
		// No prefs are seeded. The fade alpha is read after 1 s and again after 1.9 s. The scene
		// must still be Logo at 1.9 s but must be Main by 2.2 s.
		Start("Logo");
		Material fade = Obj("m_Fade").renderer.material;
		Do("wait 1");
		Assert.True(fade.color.a > 0.8f);
		Do("wait 0.9");
		Assert.True(fade.color.a < 0.5f);
		Assert.Equal("Logo", Scene);
		Do("wait 0.3");
		Assert.Equal("Main", Scene);
	}

	[Fact]
	public void TitleStartsAndReachesTheSdk()
	{
		Start("Main");
		// Console.Out is swapped for a StringWriter so the text that the About and More Games
		// commands print can be checked. The finally block puts the real writer back even if a
		// command throws, so later tests don't write into this log.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Do("AboutUs", "MoreGames", "WannaQuit"); }
		finally { Console.SetOut(console); }
		Assert.Contains("about us", log.ToString());
		Assert.Contains("more games", log.ToString());
		// Engine.Quit is checked as a flag, and the next command still changes the scene, so the
		// test run goes on after WannaQuit.
		Assert.True(Engine.Quit);
		Do("Stage_Select_Set");
		Assert.Equal("Main_Select", Scene);
	}

	[Fact]
	public void MainSelectShowsProgressAndOpensEachScreen()
	{
		// Four owned characters show as 25%. The star total matches each saved Stage_Level value
		// less one, summed: 3 + 3 + 3 + 1 = 10. The same rule holds for the stage screens below.
		Start("Main_Select", ("Game_Gold", 500), ("Game_Score", 120), ("Game_Cube_Have_001", 1), ("Game_Cube_Have_002", 1),
			("Game_Cube_Have_003", 1), ("Game_Cube_Have_004", 1), ("Stage_Level001", 4), ("Stage_Level002", 4), ("Stage_Level003", 4), ("Stage_Level061", 2));
		Assert.Equal("500", Text("Gold_Show"));
		Assert.Equal("120", Text("Label_Score"));
		Assert.Equal("4", Text("Label_Num_Character"));
		Assert.Equal("25%", Text("Label_Num_Character_Par"));
		Assert.Equal("10", Text("Label_Num_Star"));
		Assert.Equal("1%", Text("Label_Num_Star_Par"));
		foreach ((string button, string scene) in new[] { ("Back_Button", "Main"), ("Go_Shop", "Main_Shop"), ("Go_Basic", "Main_Ready"), ("Go_Book", "Main_Book"),
			("Go_Stage_001", "Main_Stage_001"), ("Go_Stage_002", "Main_Stage_002"), ("Go_Stage_003", "Main_Stage_003"), ("Go_Stage_004", "Main_Stage_004"), ("Go_Mission", "Main_Mission") })
		{
			// Each button is pressed from a freshly booted Main_Select over the same prefs, since
			// a press leaves the screen.
			Restart("Main_Select");
			Do(button);
			Assert.Equal(scene, Scene);
		}
	}

	[Fact]
	public void MissionMenuShowsTheCurrentMissionAndNavigates()
	{
		// With Stage_Set_001 = 3 the mission reads "Clear 40 cubes" and the level label reads 4,
		// which is the saved value plus one; with 10 the label below reads 110. The level label
		// keeps its trailing space.
		Start("Main_Mission", ("Game_Gold", 700), ("Stage_Set_001", 3));
		Assert.Equal("700", Text("Gold_Show"));
		Assert.Equal("Clear 40 cubes", Text("Label_Mission"));
		Assert.Equal("4级 ", Text("Lavel_Mission"));
		Do("Go_Stage_002");
		Assert.Equal("Main_Stage_002", Scene);
		Restart("Main_Mission");
		Do("Go_Basic");
		Assert.Equal("Main_Ready", Scene);
		// Start wipes the prefs file again. Booting with Stage_Set_001 = 10 must set
		// Cube_004_PlaySet, and the label is read after a Restart over those prefs.
		Start("Main_Mission", ("Stage_Set_001", 10));
		Assert.Equal(1, Pref("Cube_004_PlaySet"));
		Restart("Main_Mission");
		Assert.Equal("Clear 110 cubes", Text("Label_Mission"));
	}

	[Fact]
	public void EndlessSetupPicksThreeOwnedCharactersAndItems()
	{
		// Cube 005 is owned and 004 isn't, so Character_004 has no object and Character_005 sits
		// at x = 3.
		Start("Main_Ready", ("Game_Gold", 2500), ("Game_Cube_Have_005", 1));
		Assert.False(Shown("Character_004"));
		Assert.Equal(3, Obj("Character_005").transform.localPosition.x);
		// Selecting index 4 twice fills only the first slot with char_005, so slot two keeps
		// bg_star_count. Go_Game with that selection stays on Main_Ready.
		Do("Select_Character 4", "Select_Character 4", "Go_Game");
		Assert.Equal("Main_Ready", Scene);
		Assert.Equal("char_005", Sprite("Cube_Set_001"));
		Assert.Equal("bg_star_count", Sprite("Cube_Set_002"));
		// Index n selects char_(n+1). After this sequence slot one holds char_002 and slot two
		// holds char_001.
		Do("Select_Character 0", "Select_Character_Off 1", "Select_Character 1", "Select_Character 2");
		Assert.Equal("char_002", Sprite("Cube_Set_001"));
		Assert.Equal("char_001", Sprite("Cube_Set_002"));
		// Item 4 costs 2000 of the 2500 gold, and item 1 stays off. A second press of item 4
		// refunds it, and item 2 costs 1000: 2500 − 1000 = 1500 is saved when the round starts.
		Do("Item_004_Button", "Item_001_Button");
		Assert.Equal("500", Text("Gold"));
		Assert.Equal("radio_on", Sprite("Item_Check_004"));
		Assert.Equal("radio_off", Sprite("Item_Check_001"));
		Do("Item_004_Button");
		Assert.Equal("2500", Text("Gold"));
		Do("Item_002_Button", "Go_Game");
		Assert.Equal("Main_Game", Scene);
		Assert.Equal(1500, Pref("Game_Gold"));
		Assert.Equal("Bt_002", Obj("Button_001").renderer.material.mainTexture.name);
		Assert.Equal(8, Obj("Button_004").transform.position.x);
	}

	[Fact]
	public void StageSelectShowsProgressPagesClaimsAndRunsOpenStages()
	{
		// Each stage's stars are its saved level less one: (3−1) + (2−1) + (4−1) + (1−1) = 6.
		// Stage 2, with level 3, shows star_level_02. Stage 5 has no label text, a lock sprite and
		// a Lock object, while page two's first Lock object is absent.
		Start("Main_Stage_001", ("Stage_Level002", 3), ("Stage_Level003", 2), ("Stage_Level004", 4), ("Stage_Level013", 1));
		Assert.Equal("6", Text("Label_Star"));
		Assert.Equal("1", Text(Anchor + "Panel_1st/Label_001"));
		Assert.Equal("star_level_02", Sprite(Anchor + "Panel_1st/StarSet_002"));
		Assert.Equal("", Text(Anchor + "Panel_1st/Label_005"));
		Assert.Equal("slot_lock", Sprite(Anchor + "Panel_1st/Stage_005"));
		Assert.True(Shown(Anchor + "Panel_1st/Lock_005"));
		Assert.False(Shown(Anchor + "Panel_2st/Lock_001"));
		// After 1.1 s the first panel has tweened to y = 0. Panel_Right brings page two to 0 and
		// moves page one to −1000.
		Do("wait 1.1");
		Assert.Equal(0, Obj(Anchor + "Panel_1st").transform.position.y);
		Do("Panel_Right", "wait 1.1");
		Assert.Equal(0, Obj(Anchor + "Panel_2st").transform.position.y);
		Assert.Equal(-1000, Obj(Anchor + "Panel_1st").transform.position.y);
		Assert.True(Shown("Label_Set_Reward_002"));
		Assert.True(Shown("Label_Set_Reward_004"));
		// Claiming reward 2 leaves cube 008 unowned, while reward 1 grants cube 007.
		// Label_Set_Reward_003 shows after that.
		Do("Reward_Cube_002_Get", "Reward_Cube_001_Get");
		Assert.Equal(0, Pref("Game_Cube_Have_008"));
		Assert.Equal(1, Pref("Game_Cube_Have_007"));
		Assert.True(Shown("Label_Set_Reward_003"));
		// Stage 5 is locked, so running it keeps the scene. Stage 4 opens Main_Stage_Ready with
		// Stage_Curser set to 4.
		Do("Stage_Run 5");
		Assert.Equal("Main_Stage_001", Scene);
		Do("Stage_Run 4");
		Assert.Equal("Main_Stage_Ready", Scene);
		Assert.Equal(4, Obj("GameStateSet").GetComponent<GameStateSet>().Stage_Curser);
		// Stage 1 on page 002 maps to Stage_Curser 61, and its single star comes from
		// Stage_Level061 = 2.
		Start("Main_Stage_002", ("Stage_Level061", 2));
		Assert.Equal("1", Text("Label_Star"));
		Do("Stage_Run 1");
		Assert.Equal(61, Obj("GameStateSet").GetComponent<GameStateSet>().Stage_Curser);
	}

	[Fact]
	public void StageReadyShowsTheMissionAndStartsWithTheGoldSaved()
	{
		// From 9000 gold, item 6 leaves 1000, which isn't enough for item 4, so item 4 stays off
		// and 1000 is saved. The six Cube-tagged objects match Cube_Des_Count. Have_Item[5] holds
		// item 6, so the array is indexed from zero.
		Start("Main_Stage_001", ("Game_Gold", 9000));
		Do("Stage_Run 1");
		Assert.Equal("6", Text("Cube_Des_Count"));
		Assert.Equal("char_002", Sprite("Cube_Set_002"));
		Assert.Equal("", Sprite("Cube_Set_003"));
		Do("Item_006_Button", "Item_004_Button");
		Assert.Equal("1000", Text("Gold"));
		Assert.Equal("radio_off", Sprite("Item_Check_004"));
		Do("Go_Game");
		Assert.Equal(1000, Pref("Game_Gold"));
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("Cube").Length);
		Assert.Equal(1, Round.Have_Item[5]);
	}

	[Fact]
	public void EndlessRoundScoresMissesPausesAndSavesTheResult()
	{
		// Endless waits 4 s after Go_Game, and at that point the timer reads 38s.
		Endless();
		Assert.Equal("38s", Text("UILabel_Play_Time"));
		// A match scores 10 and starts a combo of 1. A miss drops Heart to 3, resets Combo and
		// hides the fourth heart object.
		Tap(true);
		Assert.Equal("10", Text("UILabel_Score"));
		Assert.Equal("1", Text("Combo_Effect(Clone)"));
		Tap(false);
		Assert.Equal(3, Round.Heart);
		Assert.Equal(0, Round.Combo);
		Assert.False(Shown("Heart_Obj_004"));
		// While paused, 5 s of frames take at most 0.1 s off Play_Time. After resuming, 40 s ends
		// the round.
		float left = Round.Play_Time;
		Do("key Escape", "wait 5");
		Assert.True(Shown("Pause_Panel"));
		Assert.InRange(left - Round.Play_Time, 0, 0.1f);
		Do("Button_Resume", "wait 40");
		Assert.True(Shown("Panel_Game_Done"));
		// The 10 gold earned is added to the 20000 start gold, giving 20010, and the score of 10
		// is saved as Game_Score.
		Assert.Equal("10", Text("Label_Gold_001"));
		Assert.Equal(10, Pref("Game_Score"));
		Assert.Equal(20010, Pref("Game_Gold"));
		// Button_Restart begins a new round with Score at 0. After Button_Exit, Main_Select shows
		// the saved gold, and Stage_Level001 is 1.
		Do("Button_Restart");
		Assert.Equal(0, Round.Score);
		Do("Button_Exit");
		Restart("Main_Select");
		Assert.Equal("20010", Text("Gold_Show"));
		Assert.Equal(1, Pref("Stage_Level001"));
	}

	[Fact]
	public void MissionRoundClearedGivesStarsAndOpensTheNextStage()
	{
		// In stage 1 five matches leave the round running and the sixth clears it. This quick
		// clear gives star_level_03 and saves Stage_Level001 = 4, and the stage screen then labels
		// stage 2.
		Mission();
		Tap(true, 5);
		Assert.False(Shown("Panel_Mission_Done"));
		Tap(true);
		Assert.True(Shown("Panel_Mission_Done"));
		Assert.Equal("star_level_03", Sprite("Star_Level"));
		Assert.Equal(4, Pref("Stage_Level001"));
		Do("Buttion_Mission_Exit");
		Assert.Equal("Main_Stage_001", Scene);
		Assert.Equal("2", Text(Anchor + "Panel_1st/Label_002"));
	}

	[Fact]
	public void ShopBillingAnswersUnpaid()
	{
		// With no paid answer, buying gold or character 4 changes nothing: gold shows 0, cube 004
		// stays unowned and no PayUI object remains.
		Start("Main_Shop", ("Game_Cube_Have_005", 1));
		Assert.True(Shown("Label_Have_001"));
		Assert.False(Shown("Label_Have_002"));
		Assert.True(Shown("Label_Have_004"));
		Do("Gold_5000_Buy", "Character_004_Buy");
		Assert.Equal("0", Text("Gold"));
		Assert.Equal(0, Pref("Game_Cube_Have_004"));
		Assert.False(Shown("PayUI"));
		Do("Return_Scene");
		Assert.Equal("Main_Select", Scene);
	}

	[Fact]
	public void BookShowsOneDetailAtATime()
	{
		// Pick 4 after pick 3 leaves detail 3 showing, and Button_Item keeps the character panel
		// open. After Button_X, an item pick shows its own detail and hides the character one.
		Start("Main_Book");
		Do("Button_Item");
		Assert.True(Shown("Panel_Game_Item"));
		Assert.False(Shown("Panel_Game_Character"));
		Do("Button_Cube", "Button_Character_Pick 3", "Button_Character_Pick 4", "Button_Item");
		Assert.True(Shown("Game_Character_Suv_003"));
		Assert.False(Shown("Game_Character_Suv_004"));
		Assert.True(Shown("Panel_Game_Character"));
		Do("Button_X", "Button_Item_Pick 2");
		Assert.False(Shown("Game_Character_Suv_003"));
		Assert.True(Shown("Game_Item_Suv_002"));
		Do("Button_Back");
		Assert.Equal("Main_Select", Scene);
	}

	[Fact]
	public void LocalisationFillsTheSampleSceneLabels()
	{
		// An unknown id gives an empty string. The SampleScene labels come from the same table:
		// Chinese in the GUIText objects and English in the UILabel.
		Assert.Equal("", ExcelLocal.GetText("NO_SUCH_ID"));
		Start("SampleScene");
		Assert.Equal("快速消除10个方块", Obj("labelDefaultLanguage").GetComponent<GUIText>().text);
		Assert.Equal("方块配对", Obj("Title_Text").GetComponent<GUIText>().text);
		Assert.Equal("Clear 10 cubes, fast", Text("Mission_Label"));
	}

	[Fact]
	public void TweensFlyInAndPunchesComeBack()
	{
		// The title starts 1000 above its end point and reaches y = 2 within 2.1 s. By then the
		// start button's punch has turned it off its rest rotation, and 4 s later it is still
		// within that bound.
		Start("Main");
		Assert.Equal(1002, Obj("Title").transform.position.y);
		Do("wait 2.1");
		Assert.Equal(2, Obj("Title").transform.position.y);
		Quaternion turn = Obj("Start_Button").transform.rotation;
		Assert.InRange(Math.Abs(turn.z), 0.001f, 0.0872f);
		Do("wait 4");
		Assert.InRange(Math.Abs(Obj("Start_Button").transform.rotation.z), 0, 0.0872f);
	}
}
