/*
 * Checks the numbers behind the game's rules: fever and rampage after 30 matches, what items add,
 * stars from the time left, how rounds end, CSV cells in the localisation table and paid shop
 * answers. Each round is built afresh with Endless, Mission or Start, so every round begins from
 * newly seeded prefs.
 */
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Play
{
	[Fact]
	public void ThirtyInARowStartsFeverOrWithItemFiveRampage()
	{
		Endless();
		Tap(true, 30);
		Assert.Equal(1, Round.Fever_Mode);
		Assert.True(Shown("Fever_Effect"));
		Tap(true);
		Assert.Equal(330, Round.Score);
		// With item 5, thirty matches bring rampage in place of fever, so Fever_Mode stays 0. A
		// following miss keeps all 4 hearts and leaves the score at 310.
		Endless("Item_005_Button");
		Tap(true, 30);
		Assert.Equal(0, Round.Fever_Mode);
		Assert.True(Shown("Rampage_Effect_001"));
		Tap(false);
		Assert.Equal(4, Round.Heart);
		Assert.Equal(310, Round.Score);
	}

	[Fact]
	public void ItemsAddTimeSpareHeartsAndMultiplyGold()
	{
		// Items 2, 3 and 4 lift the timer from 38s to 48s and let a miss leave Heart at 4 with
		// Combo at 1. Gold: 20000 − 1000 − 1000 − 2000 + 50 earned = 16050.
		Endless("Item_002_Button", "Item_003_Button", "Item_004_Button");
		Assert.Equal("48s", Text("UILabel_Play_Time"));
		Tap(true);
		Tap(false);
		Assert.Equal(4, Round.Heart);
		Assert.Equal(1, Round.Combo);
		Do("wait 50");
		Assert.Equal("50", Text("Label_Gold_001"));
		Assert.Equal(16050, Pref("Game_Gold"));
	}

	[Fact]
	public void StarsComeFromTheTimeLeftAndItemSixWidensTheBands()
	{
		// Waiting 11 s before six matches gives two stars, saved as level 3, and opens stage 2;
		// item 6 makes the same time worth three stars. After 31 s no star is given: level 1 is
		// saved and stage 2 stays unopened.
		Mission();
		Do("wait 11");
		Tap(true, 6);
		Assert.Equal("star_level_02", Sprite("Star_Level"));
		Assert.Equal(3, Pref("Stage_Level001"));
		Assert.Equal(1, Pref("Stage_Level002"));
		Mission("Item_006_Button");
		Do("wait 11");
		Tap(true, 6);
		Assert.Equal("star_level_03", Sprite("Star_Level"));
		Assert.Equal(4, Pref("Stage_Level001"));
		Mission();
		Do("wait 31");
		Tap(true, 6);
		Assert.Equal("star_level_00", Sprite("Star_Level"));
		Assert.Equal(1, Pref("Stage_Level001"));
		Assert.Equal(0, Pref("Stage_Level002"));
	}

	[Fact]
	public void RoundsEndWhenHeartsOrTimeRunOut()
	{
		// Four misses empty the hearts and end a mission with no star. 39 s without taps ends it
		// by time and saves level 1. The same four misses also end an endless round.
		Mission();
		Tap(false, 4);
		Assert.True(Shown("Panel_Mission_Done"));
		Assert.Equal("star_level_00", Sprite("Star_Level"));
		Assert.Equal(0, Pref("Stage_Level002"));
		Mission();
		Do("wait 39");
		Assert.True(Shown("Panel_Mission_Done"));
		Assert.Equal(1, Pref("Stage_Level001"));
		Endless();
		Tap(false, 4);
		Assert.True(Shown("Panel_Game_Done"));
	}

	[Fact]
	public void CsvReaderKeepsQuotedCommasDoubledQuotesAndEmptyCells()
	{
		// Each cell checks the reader: a comma inside quotes is kept, a doubled quote is read as
		// one, and empty cells come back as empty strings.
		Assert.Equal("Clear 10 cubes, fast", ExcelLocal.GetText("MISSION_1", "ENGLISH"));
		Assert.Equal("Tap \"Start\"", ExcelLocal.GetText("START", "ENGLISH"));
		Assert.Equal("", ExcelLocal.GetText("TITLE", "KOREAN"));
		Assert.Equal("", ExcelLocal.GetText("SUBTITLE", "CHINESE"));
	}

	[Fact]
	public void ShopPaidAnswerAddsGoldOrTheCharacter()
	{
		Start("Main_Shop", ("Game_Gold", 100));
		// MiSDKProcessor.instance is shared between tests, so Paid is reset in the finally block
		// even if a purchase throws. The gold total is 100 + 30000 = 30100, and Character_010 sets
		// Game_Cube_Have_010.
		MiSDKProcessor.instance.Paid = true;
		try { Do("Gold_30000_Buy", "Character_010_Buy"); }
		finally { MiSDKProcessor.instance.Paid = false; }
		Assert.Equal("30100", Text("Gold"));
		Assert.Equal(30100, Pref("Game_Gold"));
		Assert.Equal(1, Pref("Game_Cube_Have_010"));
		Assert.True(Shown("Label_Have_008"));
		Assert.False(Shown("Label_Have_007"));
	}
}
