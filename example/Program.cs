// The host's part: stands in for the Unity player. It builds the scene "GamePlay" as the scene
// file would, loads it, runs the frames and feeds the player's input, typed as commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		// Loading the file before start() means the scripts' first Awake and Start already read
		// what an earlier run saved; every later Set call writes the file again.
		PlayerPrefs.useFile("PlayerPrefs.txt");
		start();
		Console.WriteLine(screen());
		string line;
		// ReadLine gives null at the end of input, which ends the loop just as quit does.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			command(line.Trim());
			Console.WriteLine(screen());
		}
	}

	/// <summary>
	/// Looked up anew on each use, so it finds the controller of the level loaded last; it is null
	/// while that controller's object is inactive or destroyed.
	/// </summary>
	public static GameController game { get { return Object.FindObjectsOfType<GameController>().FirstOrDefault(); } }

	public static void start()
	{
		// The builder must be registered first: LoadLevel with an unknown name only logs it and
		// leaves the scene empty.
		Application.registerLevel("GamePlay", build);
		Application.LoadLevel("GamePlay");
		// About a second of frames, roughly 30 at the 1/30 s step, lets Awake, Start and the first
		// Update and OnGUI run before the first screen is printed.
		run(1);
	}

	// click NAME, type TEXT, escape, wait SECONDS; then about a second of frames.
	public static void command(string line)
	{
		// A count of 2 keeps the rest of the line whole, so "type hello world" gives the argument
		// "hello world".
		string[] words = line.Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		float seconds = 0;
		if (words[0] == "click")
			click(arg);
		else if (words[0] == "type")
			Input.inputString = arg;
		else if (words[0] == "escape")
			Input.escapeDown = true;
		else if (words[0] != "wait" || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Console.WriteLine("commands: click NAME, type TEXT, escape, wait SECONDS, quit");
			return;
		}
		// The inputs set above count in one frame only, since runFrame clears them at its end; the
		// remaining frames let coroutines and later updates run.
		run(seconds + 1);
	}

	// The screen point of the named collider becomes this frame's click.
	public static void click(string name)
	{
		// The scene list grows in creation order, so when names repeat, the object made latest
		// wins, such as a copy made during play over its original.
		BoxCollider2D target = Object.FindObjectsOfType<BoxCollider2D>().LastOrDefault(b => b.name == name);
		if (target == null)
		{
			Console.WriteLine("nothing named " + name + " on the screen");
			return;
		}
		// With the camera at x 0, y 0 and 0.02 world units a pixel, a button at (1.2, -2) becomes
		// screen point (300, 300).
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.mouseDown = true;
	}

	public static void run(float seconds)
	{
		for (float t = 0; t < seconds; t += Time.deltaTime)
			Application.runFrame();
	}

	public static string screen()
	{
		GameController game = Program.game;
		if (game == null)
			return "(the scene is empty)";
		// The first two GUI labels of the last OnGUI pass are read as question and caption; a
		// missing one is null and prints as nothing.
		string text = "question: " + GUI.labels.ElementAtOrDefault(0) + "\ncaption: " + GUI.labels.ElementAtOrDefault(1)
			+ "\nslots (click answer1N): " + slots() + "\ntiles (click answer2N): " + tiles()
			+ "\ncoins " + digits(game.numberCoint) + ", puzzle " + digits(game.numberCurrentPuzzle) + "\nbuttons: help back_button share hotgame";
		// Only direct children of an open dialog that have a _ in their name are listed, and only
		// while they are active.
		foreach (GameObject dialog in new GameObject[] { game.dialog1, game.dialog2, game.dialog_update, game.dialogOpenLetter, game.dialoganswerfalse, game.dialoganswertrue, game.dialogFacebook })
			if (dialog.activeSelf)
				text += "\nopen: " + dialog.name + " (" + string.Join(" ", Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.transform.parent == dialog.transform && b.name.Contains("_")).Select(b => b.name)) + ")";
		foreach (string line in Object.FindObjectsOfType<GUIText>().Select(t => t.text).Concat(GUI.labels.Skip(2)))
			text += "\n  " + line.Replace("\n", "\n  ");
		// The preDialogProgress object made in build is active and always counts once, so a second
		// one means another copy is in the scene.
		if (Object.FindObjectsOfType<DialogProgress>().Length > 1)
			text += "\nposting...";
		if (game.dialogMessage.activeSelf)
			text += "\nmessage " + game.dialogMessage.transform.FindChild("dialog_message").GetComponent<SpriteRenderer>().sprite.name;
		return text;
	}

	public static string slots()
	{
		string text = string.Empty;
		// The next slot's number is the length of the text built so far, e.g. after "_A" it looks
		// for answer12; the loop ends at the first number with no child.
		for (Transform slot; (slot = game.objAnswer1.transform.FindChild("answer1" + text.Length)) != null; )
		{
			GameObject letter = slot.FindChild("Text").gameObject;
			text += letter.activeSelf ? letter.GetComponent<SpriteRenderer>().sprite.name : "_";
		}
		return text;
	}

	public static string tiles()
	{
		string text = string.Empty;
		for (Transform tile; (tile = game.objAnswer2.transform.FindChild("answer2" + text.Length)) != null; )
			text += tile.gameObject.activeSelf ? tile.FindChild("Text").GetComponent<SpriteRenderer>().sprite.name : "-";
		return text;
	}

	public static string digits(GameObject number)
	{
		// Inactive digit objects are skipped, so the shown digits come out in array order with no
		// gaps.
		return string.Concat(number.GetComponent<Number>().arrObjectNumber.Where(o => o.activeSelf).Select(o => o.GetComponent<SpriteRenderer>().sprite.name));
	}

	// The scene "GamePlay": the objects that the scripts' fields name. Each dialog starts closed,
	// with a screen-sized collider nearer than the board and farther than its own buttons.
	public static void build()
	{
		make("camera", null, 0, 0, -10).AddComponent<Camera>();
		GameObject controller = make("GameController", null, 0, 0, 0);
		controller.AddComponent<AudioSource>();
		GameController game = controller.AddComponent<GameController>();
		game.question_skin = new GUISkin();
		game.question_skin1 = new GUISkin();
		game.question_icon = make("question_icon", null, 0, 5.5f, 0);
		game.question_icon.AddComponent<SpriteRenderer>();
		game.background_question = button("background_question", null, 0, 2, 5);
		game.background_question.transform.localScale = new Vector3(1, 8, 1);
		// y 100 lies off screen: the view spans 8 units above and below the camera.
		game.button = button("button", null, 0, 100, 0);
		make("Background", game.button.transform, 0, 100, 0).AddComponent<SpriteRenderer>();
		make("Text", game.button.transform, 0, 100, 0).AddComponent<SpriteRenderer>();
		game.objAnswer1 = make("objAnswer1", null, 0, 0, 0);
		game.objAnswer2 = make("objAnswer2", null, 0, 0, 0);
		// Each number puts its seven digits 0.4 apart from its x, so the coins run from 1.2 to 3.6
		// and the puzzle number from -3.6 to -1.2.
		game.numberCoint = number("numberCoint", 1.2f);
		game.numberCurrentPuzzle = number("numberCurrentPuzzle", -3.6f);
		game.topMenu = make("topMenu", null, 0, 6.3f, 0);
		string[] menu = { "help", "back_button", "share", "hotgame" };
		// x = i * 2.4 - 3.6 puts the four buttons at -3.6, -1.2, 1.2 and 3.6.
		for (int i = 0; i < menu.Length; i++)
			button(menu[i], game.topMenu.transform, i * 2.4f - 3.6f, 6.3f, 0);
		game.dialog1 = dialog("dialog1", "dialog1_continue", "dialog1_facebook");
		game.dialog2 = dialog("dialog2");
		game.dialog_update = dialog("dialog_update", "dialogupdate_yes", "dialogupdate_no");
		game.dialogOpenLetter = dialog("dialogOpenLetter", "dialogopenletter_yes", "dialogopenletter_no");
		game.dialoganswerfalse = dialog("dialoganswerfalse", "dialoganswerfalse_yes");
		make("emotion1", game.dialoganswerfalse.transform, 0, 3, -2).AddComponent<Animator>();
		game.guiTextFalseAnswer = text(game.dialoganswerfalse);
		game.guiRandomFalseMessage = text(game.dialoganswerfalse);
		game.guiPlusFalsePoint = text(game.dialoganswerfalse);
		game.dialoganswertrue = dialog("dialoganswertrue", "dialoganswertrue_yes");
		make("emotion2", game.dialoganswertrue.transform, 0, 3, -2).AddComponent<Animator>();
		game.guiTextTrueAnswer = text(game.dialoganswertrue);
		game.guiRandomTrueMessage = text(game.dialoganswertrue);
		game.guiPlusTruePoint = text(game.dialoganswertrue);
		game.guiExplainMessage = text(game.dialoganswertrue);
		game.dialogMessage = dialog("dialogMessage");
		make("dialog_message", game.dialogMessage.transform, 0, 0, -2).AddComponent<SpriteRenderer>();
		game.audio_lose = Resources.Load<AudioClip>("sounds/lose");
		game.audio_click = Resources.Load<AudioClip>("sounds/click");
		game.audio_click1 = Resources.Load<AudioClip>("sounds/click1");
		game.audio_win = Resources.Load<AudioClip>("sounds/win");

		// Made after the clips are loaded so that audio_click has a value when it is copied into
		// the handler below.
		game.dialogFacebook = dialog("dialogFacebook", "dialog_facebook_share", "dialog_facebook_back");
		game.dialogFacebook.AddComponent<AudioSource>();
		DialogFacebook facebook = game.dialogFacebook.AddComponent<DialogFacebook>();
		facebook.gameController = controller;
		facebook.audio_click = game.audio_click;
		// At z -1.5 it sits between the dialog's own collider at -1 and its buttons at -2.
		facebook.background_message = button("background_message", game.dialogFacebook.transform, 0, 1, -1.5f);
		facebook.preDialogProgress = make("preDialogProgress", null, 0, 100, -3);
		facebook.preDialogProgress.AddComponent<DialogProgress>().progress_bar = make("progress_bar", facebook.preDialogProgress.transform, 0, 100, -3);
	}

	private static GameObject make(string name, Transform parent, float x, float y, float z)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	private static GameObject button(string name, Transform parent, float x, float y, float z)
	{
		GameObject obj = make(name, parent, x, y, z);
		obj.AddComponent<BoxCollider2D>();
		obj.AddComponent<SpriteRenderer>();
		return obj;
	}

	private static GameObject dialog(string name, params string[] buttons)
	{
		GameObject obj = make(name, null, 0, 0, -1);
		// At 0.02 world units a pixel, the 480 by 800 screen is 9.6 by 16 units, so this box
		// covers all of it.
		obj.AddComponent<BoxCollider2D>().size = new Vector2(9.6f, 16);
		for (int i = 0; i < buttons.Length; i++)
			button(buttons[i], obj.transform, i * 3 - 1.5f, -2, -2);
		// Deactivating the root last leaves the buttons active themselves but hidden from lookups
		// until the dialog opens.
		obj.SetActive(false);
		return obj;
	}

	private static GUIText text(GameObject dialog)
	{
		return make("text", dialog.transform, 0, 0, -2).AddComponent<GUIText>();
	}

	private static GameObject number(string name, float x)
	{
		GameObject obj = make(name, null, x, 7.3f, 0);
		Number number = obj.AddComponent<Number>();
		number.arrSpriteNumber = Public.number.Select(c => Resources.Load<Sprite>("number/" + c)).ToArray();
		number.arrObjectNumber = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			number.arrObjectNumber[i] = make("digit" + i, obj.transform, x + i * 0.4f, 7.3f, 0);
			number.arrObjectNumber[i].AddComponent<SpriteRenderer>();
		}
		return obj;
	}
}
