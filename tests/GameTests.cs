/*
 * Plays the GamePlay scene end to end: each test seeds PlayerPrefs, loads a puzzle through start,
 * then drives it with Program.command strings such as "click <button>", "wait <seconds>", "type
 * <text>" and "escape". Results come back through Program.slots ('_' for an empty slot),
 * Program.tiles ('-' for a tile whose letter sits in a slot), Program.digits, Program.screen, the
 * controller's dialogs, GUI.labels and the console log that Logged captures. The assembly
 * attribute runs the tests one at a time, as they all share Program.game, PlayerPrefs, GUI.labels
 * and the redirected Console.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of the scene "GamePlay", played through the example's scene and commands.
public class GameTests : Logged
{
	/// <summary>
	/// The base constructor runs first and clears PlayerPrefs, so this key is the one saved value
	/// each test starts with; the first test deletes it again to see the help dialog open by
	/// itself.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.SetInt("showDialog2", 10);
	}

	/// <summary>
	/// The puzzle id must be saved before Program.start, which loads the scene and picks its puzzle
	/// from it.
	/// </summary>
	private static GameController start(int puzzle)
	{
		PlayerPrefs.SetInt(Public.PUZZLE_ID, puzzle);
		Program.start();
		return Program.game;
	}

	/// <summary>
	/// Clicks the first tile showing each letter, as button "answer2" plus its index; a letter with
	/// no free tile gives index -1.
	/// </summary>
	private static void fill(string letters)
	{
		foreach (char c in letters)
			Program.command("click answer2" + Program.tiles().IndexOf(c));
	}

	/// <summary>
	/// TAYPHAI has seven letters, hence seven slots; the game starts at 100 coins and puzzle number
	/// 1.
	/// </summary>
	[Fact]
	public void aPuzzleStartsWithItsTilesAndTheHelpOnlyTheFirstTime()
	{
		PlayerPrefs.DeleteAll();
		GameController game = start(2);
		Assert.True(game.dialog2.activeSelf);
		Assert.Contains("HandleAdLoaded", log.ToString());
		Program.command("wait 4");
		Assert.False(game.dialog2.activeSelf);
		Assert.Equal(new[] { "Cái gì tay trái cầm đượccòn tay phải cầm không được?", " ĐỐ VUI!" }, GUI.labels);
		Assert.Equal("_______", Program.slots());
		// TAYPHAI: each answer letter as often as the answer has it; the fillers add no copy.
		string tiles = Program.tiles();
		Assert.Equal(17, tiles.Distinct().Count());
		Assert.Equal(2, tiles.Count(c => c == 'A'));
		Assert.Equal("100", Program.digits(game.numberCoint));
		Assert.Equal("1", Program.digits(game.numberCurrentPuzzle));

		// Reloading the scene must bring back the same tiles and leave the help dialog shut.
		Application.LoadLevel("GamePlay");
		Program.run(1);
		Assert.False(Program.game.dialog2.activeSelf);
		Assert.Equal(tiles, Program.tiles());
	}

	[Fact]
	public void aNumericAnswerGetsNineDigitTiles()
	{
		string data = MyData.data;
		MyData.data = "1$Hai cộng hai?; SỐ MẤY$4";
		try
		{
			start(1);
			Assert.Equal(9, Program.tiles().Length);
			Assert.True(Utils.IsNumeric(Program.tiles()));
		}
		finally
		{
			MyData.data = data;
		}
	}

	[Fact]
	public void aTileFillsTheFirstEmptySlotAndAFilledSlotGivesItBack()
	{
		start(1);
		fill("OB");
		Assert.Equal("OB__", Program.slots());
		// Button "answer1" plus an index is a slot: slot 0 gives its O back, so only B's tile
		// stays '-', and D then goes to slot 0 as the first empty one.
		Program.command("click answer10");
		Assert.Equal("_B__", Program.slots());
		Assert.Equal(1, Program.tiles().Count(c => c == '-'));
		fill("D");
		Assert.Equal("DB__", Program.slots());
	}

	/// <summary>
	/// Puzzle 8 is VỢ, typed as V then O: coins go from 100 to 105, its id is saved as played and a
	/// score of 1 is reported.
	/// </summary>
	[Fact]
	public void aRightAnswerScoresAndContinueBringsTheNextPuzzle()
	{
		GameController game = start(8);
		fill("VO");
		Assert.True(game.dialoganswertrue.activeSelf);
		Assert.Equal("VỢ", game.guiTextTrueAnswer.text);
		Assert.Equal("105", Program.digits(game.numberCoint));
		Assert.Equal("8", PlayerPrefs.GetString(Public.PUZZLES_PLAYED, null));
		Assert.Contains("Social.ReportScore 1 to", log.ToString());

		// Continue moves to puzzle number 2 with another id and a full row of fresh tiles.
		Program.command("click dialoganswertrue_yes");
		Assert.Equal("2", Program.digits(Program.game.numberCurrentPuzzle));
		Assert.NotEqual(8, PlayerPrefs.GetInt(Public.PUZZLE_ID, 8));
		Assert.DoesNotContain('-', Program.tiles());
	}

	[Fact]
	public void aWrongAnswerShowsTheTypedLettersAndRetryBringsTheSameTiles()
	{
		GameController game = start(8);
		string tiles = Program.tiles();
		fill("OV");
		Assert.True(game.dialoganswerfalse.activeSelf);
		Assert.Equal("OV", game.guiTextFalseAnswer.text);
		// A wrong answer costs nothing, and retry empties the slots but keeps the tile order.
		Assert.Equal("100", Program.digits(game.numberCoint));

		Program.command("click dialoganswerfalse_yes");
		Assert.Equal("__", Program.slots());
		Assert.Equal(tiles, Program.tiles());
	}

	/// <summary>
	/// Revealing takes the letter's tile out of the row (marked '-') and costs 10 coins, 100 to 90.
	/// </summary>
	[Fact]
	public void anEmptySlotOffersItsLetterForTenCoins()
	{
		GameController game = start(8);
		Program.command("click answer11");
		Assert.True(game.dialogOpenLetter.activeSelf);
		Program.command("click dialogopenletter_no");
		Assert.False(game.dialogOpenLetter.activeSelf);
		Assert.Equal("__", Program.slots());

		Program.command("click answer11");
		Program.command("click dialogopenletter_yes");
		Assert.Equal("_O", Program.slots());
		Assert.Equal(1, Program.tiles().Count(c => c == '-'));
		Assert.DoesNotContain('O', Program.tiles());
		Assert.Equal("90", Program.digits(game.numberCoint));

		// TAYPHAI: a free A tile is taken before a placed one, and once none is free, the A in a
		// wrong slot moves to the revealed one.
		start(2);
		fill("A");
		Program.command("click answer11");
		Program.command("click dialogopenletter_yes");
		Assert.Equal("AA_____", Program.slots());
		Assert.DoesNotContain('A', Program.tiles());
		// Slot 5 is the second A of T-A-Y-P-H-A-I; no A tile is free, so the A wrongly in slot 0
		// moves there, giving "_A___A_".
		Program.command("click answer15");
		Program.command("click dialogopenletter_yes");
		Assert.Equal("_A___A_", Program.slots());
		Assert.DoesNotContain('A', Program.tiles());
	}

	/// <summary>
	/// With 5 coins, below the price of 10, the slot opens dialog1 instead of the letter offer.
	/// </summary>
	[Fact]
	public void underTenCoinsAnEmptySlotOpensDialog1()
	{
		PlayerPrefs.SetInt(Public.COINT, 5);
		GameController game = start(8);
		Program.command("click answer10");
		Assert.True(game.dialog1.activeSelf);
		Assert.False(game.dialogOpenLetter.activeSelf);
		Program.command("click dialog1_continue");
		Assert.False(game.dialog1.activeSelf);

		Program.command("click answer10");
		Program.command("click dialog1_facebook");
		Assert.False(game.dialog1.activeSelf);
		Assert.True(game.dialogFacebook.activeSelf);
	}

	[Fact]
	public void helpShowsTheHelpDialogForFourSeconds()
	{
		GameController game = start(8);
		Program.command("click help");
		Assert.True(game.dialog2.activeSelf);
		Program.command("wait 3");
		Assert.False(game.dialog2.activeSelf);
	}

	[Theory]
	[InlineData("click back_button")]
	[InlineData("escape")]
	public void backFadesToMain(string command)
	{
		// Both ways leave the scene, so Program.game is null, and the stub's LoadLevel logs that
		// Main is missing.
		start(8);
		Program.command(command);
		Assert.Null(Program.game);
		Assert.Contains("Level 'Main' is not in this build", log.ToString());
	}

	[Theory]
	[InlineData("yes", "UpdateData")]
	[InlineData("no", "Main")]
	public void withEveryPuzzleSolvedTheUpdateDialogOpens(string button, string level)
	{
		// All nine ids played and no saved puzzle id leave nothing to play, so the update dialog
		// opens.
		PlayerPrefs.SetString(Public.PUZZLES_PLAYED, "1,2,3,4,5,6,7,8,9");
		PlayerPrefs.DeleteKey(Public.PUZZLE_ID);
		Program.start();
		Assert.True(Program.game.dialog_update.activeSelf);
		Program.command("click dialogupdate_" + button);
		Assert.Null(Program.game);
		Assert.Contains("Level '" + level + "' is not in this build", log.ToString());
	}

	[Theory]
	[InlineData("type Đố vui đây", " bytes, message Đố vui đây\n")]
	[InlineData("wait 0", " bytes\n")]
	public void sharePostsTheScreenshotWithTheTypedMessage(string message, string posted)
	{
		GameController game = start(8);
		Program.command("click share");
		Assert.True(game.dialogFacebook.activeSelf);
		Program.command(message);
		Program.command("click dialog_facebook_share");
		// While the post is pending two DialogProgress objects exist; one second later only one is
		// left.
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<DialogProgress>().Length);
		Program.command("wait 1");
		Assert.Contains("FB.API me/photos: DoVuiHaiNao.png, " + GameController.screenshot.Length + posted, log.ToString().Replace("\r", ""));
		Assert.Single(UnityEngine.Object.FindObjectsOfType<DialogProgress>());
		Assert.False(game.dialogFacebook.activeSelf);
		Assert.StartsWith("question:", Program.screen());
		Assert.EndsWith("message 2", Program.screen());
		Program.command("wait 3");
		Assert.False(game.dialogMessage.activeSelf);
	}

	[Fact]
	public void backClosesTheFacebookDialog()
	{
		GameController game = start(8);
		Program.command("click share");
		Program.command("click dialog_facebook_back");
		Assert.False(game.dialogFacebook.activeSelf);
	}

	[Fact]
	public void hotGameOpensTheSavedLinkElseTheStore()
	{
		start(8);
		Program.command("click hotgame");
		PlayerPrefs.SetString(Public.HOT_GAME, "http://hot.example/game");
		Program.command("click hotgame");
		Assert.Contains("Application.OpenURL market://search?q=games", log.ToString());
		Assert.Contains("Application.OpenURL http://hot.example/game", log.ToString());
	}
}
