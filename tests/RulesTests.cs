/*
 * Unit tests for the game's helpers, each run on a fresh Logged fixture: xUnit builds a new
 * instance per test, whose constructor sends the console into a StringWriter and clears
 * PlayerPrefs, and whose Dispose restores the console. Tests then assert on the log text, on
 * return values, or on components built by hand on new GameObjects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts with no saved values and reads the log that it makes.
public class Logged : IDisposable
{
	protected StringWriter log = new StringWriter();
	/// <summary>
	/// Taken before SetOut runs, so Dispose can put the real console back.
	/// </summary>
	private TextWriter console = Console.Out;

	public Logged()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}

// The rules that the jobs rest on, part by part.
public class RulesTests : Logged
{
	/// <summary>
	/// The data holds nine puzzles, ids 1 to 9, all starting at status 0; id 10 gives null. Setting
	/// ids 4 and 9 to status 1 leaves 7 unsolved and a solved count of 2, and setting 4 back drops
	/// it to 1.
	/// </summary>
	[Fact]
	public void gameDataSelectsByStatusAndIdAndCountsTheSolved()
	{
		GameData gameData = new GameData();
		Assert.Equal(9, gameData.selectPuzzles(0, 1).Count);
		ObjPuzzle puzzle = gameData.selectPuzzle(4);
		Assert.Equal("Cái gì bỏ cái đuôi thành con ngựa??; LÀ GÌ?", puzzle.getQuestion());
		Assert.Equal("MÃO", puzzle.getAnswer());
		Assert.Null(gameData.selectPuzzle(10));

		gameData.updateStatus(puzzle, 1);
		gameData.updateStatus(gameData.selectPuzzle(9), 1);
		Assert.Equal(new[] { 4, 9 }, gameData.selectPuzzles(1, 1).Cast<ObjPuzzle>().Select(p => p.getId()));
		Assert.Equal(7, gameData.selectPuzzles(0, 1).Count);
		Assert.Equal(2, gameData.countNumberCurrentPuzzle());
		gameData.updateStatus(puzzle, 0);
		Assert.Equal(1, gameData.countNumberCurrentPuzzle());
	}

	/// <summary>
	/// Every answer, stripped of its marks and spaces, must use only letters that have a tile, as
	/// "BỐ ĐẺ" becomes "BO DE".
	/// </summary>
	[Fact]
	public void convertVNTurnsEveryAnswerIntoTheTileLetters()
	{
		foreach (string record in MyData.data.Split('#'))
		{
			string answer = Utils.ConvertVN(record.Split('$')[2]).ToUpper().Replace(" ", string.Empty);
			Assert.All(answer, c => Assert.Contains(c, Public.letter));
		}
		Assert.Equal("BO DE", Utils.ConvertVN("BỐ ĐẺ"));
	}

	[Fact]
	public void isNumericTakesDigitsOnly()
	{
		Assert.True(Utils.IsNumeric("2015"));
		Assert.False(Utils.IsNumeric("20a"));
		Assert.False(Utils.IsNumeric(string.Empty));
	}

	/// <summary>
	/// The check uses 16 pixels a character, half the font size 32, as the stub's GetScreenRect
	/// measures; only line breaks may change.
	/// </summary>
	[Fact]
	public void formatGuiTextAreaKeepsEachLineWithinTheWidth()
	{
		GUIText guiText = new GameObject("text").AddComponent<GUIText>();
		guiText.fontSize = 32;
		string text = Public.random_message_false[4] + "\n" + Public.random_message_true[4];
		guiText.text = text;
		Utils.FormatGuiTextArea(guiText, 446);
		Assert.All(guiText.text.Split('\n'), line => Assert.InRange(line.Length * 16, 1, 446));
		Assert.Equal(text.Replace("\n", " "), guiText.text.Replace("\n", " "));
	}

	[Fact]
	public void playOneShotIsSilentWhenTheSoundIsOff()
	{
		AudioSource source = new GameObject("sound").AddComponent<AudioSource>();
		Utils.PlayOneShot(source, Resources.Load<AudioClip>("sounds/click"));
		PlayerPrefs.SetInt(Public.AUDIO, 0);
		Utils.PlayOneShot(source, Resources.Load<AudioClip>("sounds/win"));
		Assert.Contains("sound click", log.ToString());
		Assert.DoesNotContain("sound win", log.ToString());
	}

	/// <summary>
	/// Empty or non-base64 input gives false and an empty string rather than throwing.
	/// </summary>
	[Fact]
	public void desEncryptionRoundTripsAndRefusesWhatIsNotItsCipher()
	{
		string plain;
		Assert.True(DESEncryption.Descrypt(DESEncryption.Encrypt("Đố vui hại não"), out plain));
		Assert.Equal("Đố vui hại não", plain);
		foreach (string text in new[] { string.Empty, "not base64!" })
		{
			Assert.False(DESEncryption.Descrypt(text, out plain));
			Assert.Equal(string.Empty, plain);
		}
	}

	/// <summary>
	/// Three days and five hours apart counts as 3 in either order, from binary strings or longs.
	/// </summary>
	[Fact]
	public void compareDateCountsWholeDaysEitherWay()
	{
		DateTime day = new DateTime(2026, 12, 13, 8, 0, 0);
		string early = day.ToBinary().ToString(), late = day.AddDays(3).AddHours(5).ToBinary().ToString();
		Assert.Equal(3, DateTimeUtil.CompareDate(early, late));
		Assert.Equal(3, DateTimeUtil.CompareDate(late, early));
		Assert.Equal(3, DateTimeUtil.CompareDate(day.ToBinary(), day.AddDays(-3).ToBinary()));
	}

	/// <summary>
	/// Three digits in seven slots are centred: (7 − 3) / 2 = 2 slots stay hidden on each side.
	/// </summary>
	[Fact]
	public void showNumberCentresTheDigitsInTheSlots()
	{
		Number number = new GameObject("number").AddComponent<Number>();
		number.arrSpriteNumber = Public.number.Select(c => Resources.Load<Sprite>("number/" + c)).ToArray();
		number.arrObjectNumber = Enumerable.Range(0, 7).Select(i => new GameObject("digit" + i)).ToArray();
		foreach (GameObject digit in number.arrObjectNumber)
			digit.AddComponent<SpriteRenderer>();
		number.number = 123;
		number.showNumber();
		Assert.Equal(new[] { false, false, true, true, true, false, false }, number.arrObjectNumber.Select(o => o.activeSelf));
		Assert.Equal("123", string.Concat(number.arrObjectNumber.Skip(2).Take(3).Select(o => o.GetComponent<SpriteRenderer>().sprite.name)));
	}

	[Fact]
	public void spriteUtilsFindsLettersDigitsAndTheSpace()
	{
		Program.start();
		Assert.Same(Public.sprLetter[8], SpriteUtils.getSprite('I'));
		Assert.Same(Public.sprLetter_White[9], SpriteUtils.getSprite_White('K'));
		Assert.Same(Public.sprNumber[7], SpriteUtils.getSprite('7'));
		Assert.Null(SpriteUtils.getSprite('J'));
		Assert.Same(Public.sprBackSpace, SpriteUtils.getSprite_White(' '));
	}

	/// <summary>
	/// Each call logs one line, so the log must list exactly these five in call order.
	/// </summary>
	[Fact]
	public void admobLoadsShowsHidesAndDestroysItsAds()
	{
		Admob.RequestBanner();
		Admob.ShowAdsBanner();
		Admob.HideAdsBanner();
		Admob.DestroyAdsBanner();
		Admob.RequestInterstitial();
		Assert.Equal(new[] { "HandleAdLoaded event received.", "ad shown: YOUR_BANNER_AD_UNIT_ID", "ad hidden: YOUR_BANNER_AD_UNIT_ID",
			"ad destroyed: YOUR_BANNER_AD_UNIT_ID", "HandleInterstitialLoaded event received." }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
