/*
 * Runs one word-guessing puzzle screen. Start picks or restores a puzzle id, loads the puzzle, and
 * builds a row of answer slots (arrAnswer1) and a shuffled pool of letter tiles (arrAnswer2),
 * spawning a button object for each. Update raycasts taps, and processHits dispatches them by
 * collider name: it moves letters between pool and slots, opens letters for coins, and calls
 * checkResult after a slot is filled. index1 and index2 are shared between the tap handler,
 * openAnswer1 and the open-letter dialog, so the dialog's buttons know which slot they concern. A
 * share first logs into Facebook if needed, then captures a PNG screenshot into static fields that
 * OnDestroy releases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class GameController : MyBehaviour
{
	/// <summary>
	/// Set by readPuzzle; initialQuestion returns early when it is null.
	/// </summary>
	private ObjPuzzle objPuzzle;
	public GameObject button;
	private Sprite[] sprButton;
	public GameObject objAnswer1;
	public GameObject objAnswer2;
	/// <summary>
	/// One ObjLetter per answer slot, in answer order; a slot whose isShow is false is empty, and a
	/// filled slot records in getIndexAnswer2 which pool tile it came from.
	/// </summary>
	private ArrayList arrAnswer1;
	/// <summary>
	/// One ObjLetter per pool tile; isShow true means the tile is still in the pool and tappable.
	/// </summary>
	private ArrayList arrAnswer2;
	public GameObject topMenu;
	public GameObject dialog1;
	public GameObject dialog2;
	public GameObject dialog_update;
	public GameObject dialogOpenLetter;
	public GameObject dialoganswerfalse;
	public GameObject dialoganswertrue;
	public GameObject question_image;
	public GameObject question_icon;
	public GUIText question_text;
	public GameObject numberCurrentPuzzle;
	public GameObject numberCoint;
	/// <summary>
	/// Slot and tile last touched; the open-letter dialog's yes/no branches read them after the tap
	/// that opened it.
	/// </summary>
	private int index1, index2;
	private int coint;
	/// <summary>
	/// Pool size: set to 9 for numeric answers or 18 otherwise when a new pool is generated, and
	/// also the cap on slot and tile counts.
	/// </summary>
	private float max_letter = 18;
	/// <summary>
	/// Slots per row in showAnswer1; kept as float so size / max_letter_line is not integer
	/// division.
	/// </summary>
	private float max_letter_line = 9;
	private int puzzle_id = 1;
	private int level_id = 1;
	/// <summary>
	/// Coin cost of opening a letter; tapping an empty slot with fewer coins shows dialog1 instead.
	/// </summary>
	private int open_coint = 10;
	private string str_answer1 = string.Empty;
	public AudioClip audio_lose;
	public AudioClip audio_click;
	public AudioClip audio_click1;
	public AudioClip audio_win;
	
	public GUIText guiRandomTrueMessage;
	public GUIText guiRandomFalseMessage;
	public GUIText guiPlusTruePoint;
	public GUIText guiPlusFalsePoint;
	public GUIText guiExplainMessage;
	public GUIText guiTextTrueAnswer;
	public GUIText guiTextFalseAnswer;
	
	private float question_width;
	private float question_height;
	private float question_top;
	private float question_left;
	public GUISkin question_skin;
	
	private float question_width1;
	private float question_height1;
	private float question_top1;
	private float question_left1;
	public GUISkin question_skin1;
	
	private bool assignProperties;
	
	public GameObject background_question;
	
	/// <summary>
	/// PNG bytes and their source texture from TakeScreenshot, held statically and cleared in
	/// OnDestroy.
	/// </summary>
	public static byte[] screenshot;
	public static Texture2D texture2d;
	
	public GameObject dialogFacebook;
	
	private void Awake() 
	{
		// Runs before Start and the first OnGUI, so the label rectangles exist before they are
		// drawn.
		initialQuestion1();
	}
	// Use this for initialization
	void Start ()
	{
		// Order matters: loadResources must fill sprButton before the showAnswer calls use it,
		// initial creates the lists that initialQuestion fills, and initial_puzzle_id must set
		// puzzle_id before readPuzzle.
		Admob.RequestBanner();
		changeBackgroundQuestion();
		loadResources();
		
		initial();
		showNumberCurrentPuzzle();
		
		initial_puzzle_id();
		readPuzzle();
		initialQuestion();
		showQuestionImage();
		showAnswer1();
		showAnswer2();
		
		showDialog2_First();
		
		showCoint();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			// A zero direction with zero distance returns colliders under the tapped world point;
			// only the last element of the array is handled.
			RaycastHit2D[] hits = Physics2D.RaycastAll (new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0);
			if(hits!=null)
			{
				int size = hits.Length;
			 	if(size>0)
				 	StartCoroutine(processHits(hits[size-1]));
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
	   		// Escape returns to the main scene.
	   		AutoFade.LoadLevel("Main", 0.1f, 0.1f, Color.black);
      	}
	}
	
	void OnGUI() 
	{
		if(!assignProperties)
		{
			// Font sizes scale with screen width; at 720 px wide the main question gets 40 and the
			// second label 48.
			question_skin.label.fontSize = Screen.width / 18;
			
			question_skin1.label.fontSize = Screen.width / 15;
			guiTextTrueAnswer.fontSize = guiTextFalseAnswer.fontSize = Screen.width/15;
			guiRandomTrueMessage.fontSize = guiRandomFalseMessage.fontSize = Screen.width/15;
			guiPlusTruePoint.fontSize = guiPlusFalsePoint.fontSize = Screen.width/17;
			guiExplainMessage.fontSize = Screen.width/18;
			
			assignProperties = false;
		}
		string question = string.Empty;
		string question1 = string.Empty;
		// While any dialog is open both labels draw empty text so nothing shows over the dialog.
		if (dialog1.activeSelf || dialog2.activeSelf || dialog_update.activeSelf ||
			dialoganswerfalse.activeSelf || dialoganswertrue.activeSelf || dialogOpenLetter.activeSelf || dialogFacebook.activeSelf) {
			question = string.Empty;
			question1 = string.Empty;
		} else {
			question = objPuzzle.getQuestion ();
			question1 = objPuzzle.getQuestion1 ();
		}
		
		GUI.skin = question_skin;
		GUI.Label (new Rect (question_left, question_top, question_width, question_height), question);
		
		GUI.skin = question_skin1;
		GUI.Label (new Rect (question_left1, question_top1, question_width1, question_height1), question1);
	}
	
	void changeBackgroundQuestion()
	{
		float curY = background_question.transform.localScale.y;
		
		BoxCollider2D boxCollider = background_question.GetComponent<BoxCollider2D>();
		float x = boxCollider.size.x;
		float curX = background_question.transform.localScale.x;
		
		// posWorld.x is the world x of a point three pixels in from the right edge.
		Vector3 pos = new Vector3(Screen.width-1f-2f,Screen.height,0);
		Vector3 posWorld = Camera.main.ScreenToWorldPoint (pos);
		
		// Scale at which the collider would span from world x 0 to that point; e.g. current scale
		// 1, collider width 2, posWorld.x 4 gives 2, then 3.94 after the 1.97 factor. Height scale
		// is kept.
		float result_unit = curX * posWorld.x/x;
		
		result_unit = result_unit*1.97f;
		
		background_question.transform.localScale = new Vector3(result_unit,curY,0);
	}
	
	void OnDestroy()
	{
		// Releases the banner and the static screenshot so a later scene does not hold the
		// texture.
		Admob.DestroyAdsBanner();
		screenshot = null;
		if (texture2d != null)
			Destroy(texture2d);
		texture2d = null;
	}
	
	void initial ()
	{
		arrAnswer1 = new ArrayList ();
		arrAnswer2 = new ArrayList ();

		dialog1.SetActive(false);
		dialog2.SetActive(false);
		dialogOpenLetter.SetActive(false);
		dialoganswerfalse.SetActive(false);
		dialoganswertrue.SetActive(false);
		dialogMessage.SetActive(false);
		// The coin field starts from the stored balance; setCoint keeps both in step.
		coint = PlayerPrefs.GetInt(Public.COINT, Public.DEFAULT_COINT);
	}
	
	void initial_puzzle_id()
	{
		level_id = PlayerPrefs.GetInt(Public.LEVEL_ID, 1);
		// -1 means no puzzle is in progress. One is picked at random from the first 30 (or fewer)
		// rows of selectPuzzles(0, level_id) and saved, so reopening the scene restores it until
		// checkResult deletes the key; e.g. 12 rows gives an index 0 to 11.
		puzzle_id = PlayerPrefs.GetInt(Public.PUZZLE_ID, -1);
		if(puzzle_id == -1)
		{
			GameData gameData = new GameData();
			ArrayList arr = gameData.selectPuzzles(0, level_id);
			if(arr!=null && arr.Count>0)
			{
				int rd = arr.Count < 30 ? arr.Count : 30;
				int index = Random.Range(0, rd);
				ObjPuzzle obj = (ObjPuzzle)arr[index];
				puzzle_id = obj.getId();
				PlayerPrefs.SetInt(Public.PUZZLE_ID, puzzle_id);
			}
			else
			{
				// No puzzle available: puzzle_id stays -1 and the update dialog offers the
				// UpdateData scene.
				dialog_update.SetActive(true);
			}
		}
	}
	
	void loadResources()
	{
		// Sprites are cached in static Public fields and loaded once per process; each char of the
		// names array is one resource file name under the folder.
		if(Public.sprLetter == null)
		{
			Public.sprLetter = loadSprites("letter/", Public.letter);
			Public.sprNumber = loadSprites("number/", Public.number);
			Public.sprLetter_White = loadSprites("letter_white/", Public.letter);
			Public.sprNumber_White = loadSprites("number_white/", Public.number);
			Public.sprButton = loadSprites("button/", "012".ToCharArray());
			Public.sprBackSpace = Resources.Load<Sprite>("backspace");
			Public.sprMessageFacebook = loadSprites("message_facebook/", "0123".ToCharArray());
		}
		sprButton = Public.sprButton;
		sprMessageFacebook = Public.sprMessageFacebook;
	}
	
	Sprite[] loadSprites(string path, char[] names)
	{
		Sprite[] sprites = new Sprite[names.Length];
		for(int i = 0; i < names.Length; i++)
			sprites[i] = Resources.Load<Sprite>(path + names[i]);
		return sprites;
	}
	
	private void initialQuestion1()
	{
		//question label
		question_top = Screen.height * 0.157f;
		// Label rectangles are fractions of the screen, so layout follows resolution.
		question_left = Screen.width * 0.02f;
		question_width = Screen.width - question_left * 2;
		question_height = Screen.height * 0.52f;
		
		//question label 2
		question_top1 = Screen.height * 0.095f;
		question_width1 = Screen.width * 0.6f;
		question_height1 = Screen.height * 0.14f;
		
		//question icon
		int rd = Random.Range(1,61);
		float xPos = 0;
		int op = Random.Range(0, 2);
		// Icon on the left: the small label starts at 30% width and ends at 90%, left-aligned
		// beside it; otherwise it spans 2% to 62%, right-aligned, with the icon on the right.
		if(op == 0)
		{
			xPos = -3.5f;
			
			question_left1 = Screen.width * 0.3f;
			question_skin1.label.alignment = TextAnchor.MiddleLeft;
		}
		else
		{
			xPos = 3.5f;
			
			question_left1 = Screen.width * 0.02f;
			question_skin1.label.alignment = TextAnchor.MiddleRight;
		}
		
		Sprite sprIcon = Resources.Load<Sprite> ("icons/" + rd);
		question_icon.GetComponent<SpriteRenderer>().sprite = sprIcon;
		question_icon.transform.position = new Vector2(xPos,question_icon.transform.position.y);
	}
	
	private IEnumerator processHits (RaycastHit2D hit) 
	{
		string myName = hit.collider.name;
		// Named buttons first get a click sound and a short up, down, up nudge scaled by frame
		// time, with 0.4 s of pauses before the action below runs.
		if (myName == "dialoganswertrue_yes" || myName == "dialoganswerfalse_yes" || myName == "dialogupdate_yes" || myName == "dialogupdate_no"
			|| myName == "help" || myName == "back_button" || myName == "dialogopenletter_yes" || myName == "dialogopenletter_no"
			 ||myName == "dialog1_continue" || myName == "dialog1_facebook" || myName == "share" || myName == "hotgame") 
		{
			Utils.PlayOneShot(audio, audio_click);
			Transform tf = hit.transform;
			tf.Translate (Vector3.up * Time.deltaTime * 1f);
			yield return new WaitForSeconds (0.2f);
			tf.Translate (-Vector3.up * Time.deltaTime * 2f);
			yield return new WaitForSeconds (0.1f);
			tf.Translate (Vector3.up * Time.deltaTime * 1f);
			yield return new WaitForSeconds (0.1f);
		}
		
		// Slot names are "answer1" plus the slot index, set in showAnswer1, so removing the prefix
		// leaves the index.
		if (myName.Contains ("answer1")) 
		{
			Utils.PlayOneShot(audio, audio_click1);
			string st = myName.Replace ("answer1", string.Empty);
			st = st.Trim ();
			// Resets the highlight of the previously touched slot before index1 changes.
			removeAnswer1(index1);
			index1 = int.Parse (st);
			ObjLetter objAnswer1 = (ObjLetter)arrAnswer1 [index1];
			// A filled slot is emptied and its tile, found through getIndexAnswer2, is returned to
			// the pool.
			if (objAnswer1.isShow ()) 
			{
				objAnswer1.setChar(' ');
				index2 = objAnswer1.getIndexAnswer2();
				objAnswer1.setShow (false);
				showAnswer1(index1);
				ObjLetter objAnswer2 = (ObjLetter)arrAnswer2 [index2];
				objAnswer2.setShow (true);
				showAnswer2(index2);
			} 
			else if(coint < open_coint)
			{
				dialog1.SetActive(true);
			}
			else
			{
				showDialogOpenLetter(index1);
			}
		}
		
		else if (myName.Contains ("answer2")) 
		{
			Utils.PlayOneShot(audio, audio_click1);
			int len = arrAnswer1.Count;
			string st = myName.Replace ("answer2", string.Empty);
			st = st.Trim ();
			index2 = int.Parse (st);
			index1 = 0;
			for (; index1 < len; index1++) 
			{
				ObjLetter obj1 = (ObjLetter)arrAnswer1 [index1];
				if (!obj1.isShow ()) 
				{
					break;
				}
			}
			ObjLetter objAnswer2 = (ObjLetter)arrAnswer2 [index2];
			objAnswer2.setShow (false);
			
			ObjLetter objAnswer1 = new ObjLetter(objAnswer2.getChar(), index1, index2, true);
			arrAnswer1 [index1] = objAnswer1;
			
			showAnswer1(index1);
			showAnswer2(index2);
			
			checkResult ();
		} 
		else if (myName == "dialogopenletter_yes") 
		{
			// openAnswer1 places the correct letter and sets index2 to the tile it used, which the
			// redraws below rely on.
			openAnswer1(index1);
			showAnswer1(index1);
			showAnswer2(index2);
			hideDialogOpenLetter(index1);
			setCoint(-1 * open_coint);
			showCoint();
			
			checkResult();
		}
		else if (myName == "dialogopenletter_no") 
		{
			hideDialogOpenLetter(index1);
		}
		else if (myName == "dialoganswertrue_yes") 
		{
			dialoganswertrue.SetActive(false);
			// Reloading GamePlay starts a fresh pick, since checkResult deleted the saved puzzle
			// id.
			AutoFade.LoadLevel("GamePlay", 0.1f, 0.1f, Color.black);
		} 
		else if (myName == "dialoganswerfalse_yes") 
		{
			// After a wrong answer the same puzzle id and saved pool are still stored, so the
			// reload restarts the same puzzle with empty slots.
			AutoFade.LoadLevel("GamePlay", 0.1f, 0.1f, Color.black);
		}
		else if (myName == "dialogupdate_no") 
		{
			AutoFade.LoadLevel("Main", 0.1f, 0.1f, Color.black);
		}
		else if (myName == "dialogupdate_yes") 
		{
			AutoFade.LoadLevel("UpdateData", 0.1f, 0.1f, Color.black);
		}
		else if(myName == "help")
		{
			StartCoroutine(showDialog2());
			showQuestionImage();
		}
		else if(myName == "back_button")
		{
			AutoFade.LoadLevel("Main", 0.1f, 0.1f, Color.black);
		}
		else if (myName == "share")
		{
			postQuestionToWall();
		}
		else if (myName == "dialog1_continue")
		{
			dialog1.SetActive(false);
		}
		else if (myName == "dialog1_facebook")
		{
			dialog1.SetActive(false);
			postQuestionToWall();
		}
		else if (myName == "hotgame")
		{
			Utils.OpenHotGame();
		}
	}

	void checkResult ()
	{
		// Builds the entered word slot by slot and stops at the first empty slot, so only a full
		// row is compared.
		int size = arrAnswer1.Count;
		str_answer1 = string.Empty;
		bool isResult = true;
		for (int i = 0; i < size; i++) 
		{
			ObjLetter obj = (ObjLetter)arrAnswer1 [i];
			str_answer1 += obj.getChar();
			if (!obj.isShow ()) {
				isResult = false;
				break;
			}
		}
		if (isResult) 
		{
			// Compared with the normalised answer from initialQuestion; a match marks the puzzle
			// status 1, clears the saved id, adds 5 coins and reports the score.
			if (str_answer1 == objPuzzle.getAnswerUpper()) {
				GameData gameData = new GameData();
				gameData.updateStatus(objPuzzle, 1);
				PlayerPrefs.DeleteKey(Public.PUZZLE_ID);

				showDialogAnswerTrue();
				
				setCoint(5);
				showCoint();
				
				GameCenter.reportScoreToBoard();
			} else {
				showDialogAnswerFalse ();
			}
		}
	}

	void readPuzzle ()
	{
		GameData gameData = new GameData();
		objPuzzle = gameData.selectPuzzle(puzzle_id);
	}

	void initialQuestion ()
	{
		if(objPuzzle == null)
		{
			return;
		}
		string question = objPuzzle.getQuestion ();
		string answer = objPuzzle.getAnswer();
		// Normalisation: trim, Utils.ConvertVN, upper-case, spaces removed, so slots and tiles
		// never contain spaces.
		answer = answer.Trim();
		answer = Utils.ConvertVN(answer);
		answer = answer.ToUpper().Replace(" ", string.Empty);
		objPuzzle.setAnswerUpper(answer);
		
		// "&&" is dropped and ';' separates the main question from the optional second label.
		question = question.Replace("&&",string.Empty);
		string[] arrQuestion = question.Split(';');
		objPuzzle.setQuestion(arrQuestion[0]);
		if(arrQuestion.Length > 1)
			objPuzzle.setQuestion1(arrQuestion[1]);
			
		// The shuffled pool is saved under the puzzle id so the same tiles come back on every
		// visit; "null" marks none saved yet.
		string data = PlayerPrefs.GetString(objPuzzle.getId().ToString(), "null");
		if (data == "null") {
			char[] arr;
			if (Utils.IsNumeric (answer)) {
				max_letter = 9;
				arr = Public.number;
			} 
			else {
				max_letter = 18;
				arr = Public.letter;
			}
			// The pool holds every answer character plus random fillers drawn without repeats from
			// the remaining alphabet; e.g. "ABC" with 18 letters gets 15 fillers. Each answer
			// character removes one matching entry, so fillers differ from it.
			ArrayList arrMyChar = new ArrayList ();
			ArrayList arrAllChar = new ArrayList ();
			int length = arr.Length;
			for (int i = 0; i < length; i++) 
			{
				arrAllChar.Add(arr[i]);
			}
			
			int size = answer.Length;
			for (int i=0; i < size; i++) {
				char chr = answer [i];
				arrMyChar.Add (chr);
				arrAllChar.Remove(chr);
			}
			
			for(; size < max_letter; size++) 
			{
				int index = Random.Range(0,arrAllChar.Count);
				arrMyChar.Add(arrAllChar[index]);
				arrAllChar.RemoveAt(index);
			}
			
			data = string.Empty;
			// Random draws without replacement shuffle the pool into the saved string.
			while (arrMyChar.Count>0) 
			{
				int index = Random.Range(0,arrMyChar.Count);
				char cr = (char)arrMyChar[index];
				arrMyChar.RemoveAt(index);
				data += cr;
			}
			
			PlayerPrefs.SetString(objPuzzle.getId().ToString(), data);
		}
		
		int siz = answer.Length;
		for (int i=0; i < siz; i++) {
			if(i>=max_letter)
				break;
			char c = answer [i];
			// Slots hold the correct character but start hidden and unlinked (-1).
			ObjLetter obj1 = new ObjLetter (c, i, -1, false);
			arrAnswer1.Add (obj1);
		}

		siz = data.Length;
		for (int i=0; i < siz; i++) {
			if(i>=max_letter)
				break;
			char c = data [i];
			// Every tile starts visible and unlinked.
			ObjLetter obj2 = new ObjLetter (c, -1, i, true);
			arrAnswer2.Add (obj2);
		}
	}
	
	void showNumberCurrentPuzzle ()
	{
		GameData gameData = new GameData();
		int count = gameData.countNumberCurrentPuzzle();
		// Shows the count from countNumberCurrentPuzzle plus one.
		numberCurrentPuzzle.GetComponent<Number>().number = count + 1;
		numberCurrentPuzzle.GetComponent<Number>().showNumber();
	}

	void showCoint ()
	{
		int coint = PlayerPrefs.GetInt(Public.COINT, Public.DEFAULT_COINT);
		numberCoint.GetComponent<Number>().number = coint;
		numberCoint.GetComponent<Number>().showNumber();
	}

	void setCoint (int c)
	{
		// The in-memory total is persisted straight away. showCoint reads the value back from
		// PlayerPrefs, with Public.DEFAULT_COINT as the starting balance.
		coint += c;
		PlayerPrefs.SetInt(Public.COINT, coint);
	}

	void showQuestionImage ()
	{
		
	}

	void openAnswer1 (int index1)
	{
		// Reveals the correct letter for this slot. The first visible tile carrying that character
		// is hidden and linked to the slot. When every such tile already sits in a slot, the one in
		// a wrong slot is taken back from that slot.
		string answer = objPuzzle.getAnswerUpper();
		char c = answer [index1];
		int size = arrAnswer2.Count;
		index2 = 0;
		for (; index2 < size; index2++) {
			ObjLetter obj = (ObjLetter)arrAnswer2 [index2];
			if (obj.getChar () == c && obj.isShow ()) {
				obj.setShow (false);
				obj.setIndexAnswer1 (index1);
				break;
			}
		}
		for (int i = 0; index2 == size && i < arrAnswer1.Count; i++) {
			ObjLetter obj = (ObjLetter)arrAnswer1 [i];
			if (obj.isShow () && obj.getChar () == c && answer [i] != c) {
				obj.setShow (false);
				showAnswer1 (i);
				index2 = obj.getIndexAnswer2 ();
			}
		}
		// E.g. answer "CAT", slot 1, free 'A' tile at pool index 7: tile 7 is hidden and slot 1
		// becomes ('A', 1, 7, shown).
		ObjLetter objAnswer = new ObjLetter (c, index1, index2, true);
		arrAnswer1 [index1] = objAnswer;
	}
	
	private IEnumerator showDialog2()
	{
		// Shows the help dialog for four seconds.
		dialog2.SetActive(true);
		yield return new WaitForSeconds(4f);
		dialog2.SetActive(false);
	}
	private void showDialog2_First()
	{
		// Key "showDialog2" is absent on first run, so help shows automatically once and the
		// stored 10 suppresses it afterwards.
		int p = PlayerPrefs.GetInt("showDialog2", -1);
		if (p == -1) {
			StartCoroutine(showDialog2());
			PlayerPrefs.SetInt("showDialog2", 10);
		}
	}
	
	private void showDialogOpenLetter(int index)
	{
		dialogOpenLetter.SetActive(true);
		
		Transform anAnswer = objAnswer1.transform.FindChild("answer1" + index);
		Transform tfCover = anAnswer.transform.FindChild("Background");
		// Highlights the slot the dialog is about with sprButton[2]; removeAnswer1 restores
		// sprButton[0].
		tfCover.gameObject.GetComponent<SpriteRenderer>().sprite = sprButton[2];
	}
	private void hideDialogOpenLetter(int index)
	{
		dialogOpenLetter.SetActive(false);
		removeAnswer1(index);
	}
	
	void showDialogAnswerFalse ()
	{
		// Texts are wrapped to 93% of screen width.
		float orgWidth = Screen.width * 0.93f;
		dialoganswerfalse.SetActive(true);
		guiTextFalseAnswer.text = str_answer1;
		
		int size = Public.random_message_false.Length;
		int rd = Random.Range(0,size); 
		guiRandomFalseMessage.text = Public.random_message_false[rd];
		guiPlusFalsePoint.text = "là câu trả lời không chính xác.";
		
		Utils.FormatGuiTextArea(guiPlusFalsePoint,orgWidth);
		Utils.FormatGuiTextArea(guiRandomFalseMessage,orgWidth);
		Animator anim = dialoganswerfalse.transform.FindChild("emotion1").GetComponent<Animator>();
		anim.SetTrigger("Jump");
		Utils.PlayOneShot(audio, audio_lose);
	}

	void showDialogAnswerTrue ()
	{
		float orgWidth = Screen.width * 0.93f;
		dialoganswertrue.SetActive(true);
		guiTextTrueAnswer.text = objPuzzle.getAnswer();
		
		int size = Public.random_message_true.Length;
		int rd = Random.Range(0,size); 
		guiRandomTrueMessage.text = Public.random_message_true[rd];
		guiPlusTruePoint.text = "là câu trả lời chính xác.\n đại ca được cộng thêm 5 điểm";
		
		string message = objPuzzle.getExplain();
		// Explanations that are null or contain "null" show as empty.
		if(message!=null && !message.Contains("null"))
		{
			guiExplainMessage.text = message;
		}
		else
		{
			guiExplainMessage.text = string.Empty;
		}
		
		Utils.FormatGuiTextArea(guiExplainMessage,orgWidth);
		Utils.FormatGuiTextArea(guiRandomTrueMessage,orgWidth);
		Utils.FormatGuiTextArea(guiPlusTruePoint,orgWidth);
		Animator anim = dialoganswertrue.transform.FindChild("emotion2").GetComponent<Animator>();
		anim.SetTrigger("Jump");
		Utils.PlayOneShot(audio, audio_win);
	}
	
	void showAnswer1 ()
	{
		int size = arrAnswer1.Count;
		// Up to 9 slots: one centred row one step lower, e.g. 5 slots at x -2 to 2, y -4.2. For 10
		// to 18: nine from x -4 at y -3.5, then the rest centred 1.13 lower; 12 slots start the
		// second row at x -1.
		float num = size / max_letter_line;
		float x = -4f;
		float y = -3.5f;
		for (int i = 0; i < size; i++) 
		{
			if (num <= 1) {
				if (i == 0) {
					x = (size - 1) * -0.5f;
					y -= 0.7f;
				}
			} else if (num > 1 && num <= 2) {
				if (i == 0) {
					x = (max_letter_line - 1) * -0.5f;
				} else if (i == max_letter_line) {
					y -= 1.13f;
					x = (size - max_letter_line - 1) * -0.5f;
				}
			}
			
			ObjLetter obj = (ObjLetter)arrAnswer1 [i];
			
			Vector2 pos = new Vector2 (x, y);
			GameObject answer = (GameObject)Instantiate (button, pos, button.transform.rotation);
			// The name carries the slot index that processHits parses back.
			answer.name = "answer1" + i;
			answer.transform.parent = objAnswer1.transform;
			Transform tfCover = answer.transform.FindChild("Background");
			tfCover.gameObject.GetComponent<SpriteRenderer>().sprite = sprButton[0];
			Transform tfChar = answer.transform.FindChild("Text");
			if (obj.isShow ()) {
				tfChar.gameObject.SetActive(true);
			} else {
				tfChar.gameObject.SetActive(false);
			}
			x++;
		}
	}

	void showAnswer1 (int index)
	{
		ObjLetter obj = (ObjLetter)arrAnswer1 [index];
		Transform answer = objAnswer1.transform.FindChild("answer1" + index);
		Transform tfChar = answer.transform.FindChild("Text");
		// Redraws one slot: sets the white letter sprite and shows the letter only when filled.
		Sprite sprChar = SpriteUtils.getSprite_White(obj.getChar());
		tfChar.gameObject.GetComponent<SpriteRenderer>().sprite = sprChar;
		
		if (obj.isShow ()) {
			tfChar.gameObject.SetActive(true);
		} else {
			tfChar.gameObject.SetActive(false);
		}
	}

	void removeAnswer1 (int index)
	{
		Transform answer = objAnswer1.transform.FindChild("answer1" + index);
		Transform tfCover = answer.transform.FindChild("Background");
		tfCover.GetComponent<SpriteRenderer>().sprite = sprButton[0];
	}
	
	/// <summary>
	/// Tiles fill a grid of nine per row from x -4, wrapping after index 8 to a row 1.13 lower.
	/// </summary>
	void showAnswer2 ()
	{
		int size = arrAnswer2.Count;
		float x = -4f;
		float y = -5.75f;
		for (int i = 0; i < size; i++) 
		{
			ObjLetter obj = (ObjLetter)arrAnswer2 [i];
			Sprite sprChar = SpriteUtils.getSprite(obj.getChar());
			
			Vector2 pos = new Vector2 (x, y);
			GameObject answer = (GameObject)Instantiate (button, pos, button.transform.rotation);
			answer.name = "answer2" + i;
			answer.transform.parent = objAnswer2.transform;
			
			Transform tfChar = answer.transform.FindChild("Text");
			tfChar.gameObject.GetComponent<SpriteRenderer>().sprite = sprChar;
			
			Transform tfCover = answer.transform.FindChild("Background");
			tfCover.gameObject.GetComponent<SpriteRenderer>().sprite = sprButton[1];
			
			// The whole tile is deactivated when used, so it drops out of raycasts, unlike a slot,
			// whose cover stays tappable.
			if (obj.isShow ()) {
				answer.SetActive(true);
			} else {
				answer.SetActive(false);
			}
			x++;
			if (i == 8) {
				x = -4f;
				y -= 1.13f;
			}
		}
	}
	
	void showAnswer2 (int index)
	{
		ObjLetter obj = (ObjLetter)arrAnswer2 [index];
		Transform answer = objAnswer2.transform.FindChild("answer2" + index);
		if (obj.isShow ()) {
			answer.gameObject.SetActive(true);
		} else {
			answer.gameObject.SetActive(false);
		}
	}
	
	void postQuestionToWall()
	{
		// Already logged in: capture directly; otherwise log in first, and LoginCallback captures
		// on success.
		if (FB.IsLoggedIn) {
			StartCoroutine(TakeScreenshot());
		} else {
			CallFBLogin();
		}
	}
	
	void CallFBLogin() 
	{
        FB.Login("email,publish_actions", LoginCallback);
	}
	
	void LoginCallback(FBResult result)
    {
		string reportString = string.Empty;
        if (result.Error != null) 
		{
       		reportString = "Error Response:\n" + result.Error;
		} 
		else if (!FB.IsLoggedIn) 
		{
			// A cancelled login quits the application.
			reportString = "Login cancelled by Player";
			Application.Quit();
		}
        else 
		{
			StartCoroutine(TakeScreenshot());
       		reportString = "Login was successful!";
    	}
		Debug.Log(reportString);
	}
	
	IEnumerator TakeScreenshot ()
	{
		// Waiting for the end of the frame lets ReadPixels read the finished rendered frame.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		// The previous capture is destroyed before replacing it so textures do not accumulate.
		if (texture2d != null)
			Destroy(texture2d);
		texture2d = new Texture2D(width, height, TextureFormat.ARGB32, false);
		// Read screen contents into the texture
		texture2d.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		texture2d.Apply();
		// Encode texture into PNG
		screenshot = texture2d.EncodeToPNG();
		
		// The captured PNG stays in the static field for dialogFacebook to use.
		dialogFacebook.SetActive(true);
    }
	
	void ResizeSpriteToScreen (GameObject theSprite, Camera theCamera, int fitToScreenWidth, int fitToScreenHeight)
	{
	    SpriteRenderer sr = theSprite.GetComponent<SpriteRenderer> ();
	    theSprite.transform.localScale = new Vector3(1, 1, 1);
	
	    float width = sr.sprite.bounds.size.x;
	    float height = sr.sprite.bounds.size.y;
	
	    // Orthographic size is half the view height; e.g. size 5 on 1080x1920 gives 10 by 5.625
	    // world units.
	    float worldScreenHeight = (float)(theCamera.orthographicSize * 2.0);
	    float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
	
	    // A sprite 2.5 wide with fitToScreenWidth 1 gets x scale 2.25; zero leaves that axis at 1.
	    if (fitToScreenWidth != 0)
	    {
	        theSprite.transform.localScale = new Vector2(worldScreenWidth / width / fitToScreenWidth, theSprite.transform.localScale.y);
	    }
	    if (fitToScreenHeight != 0)
	    {
	        theSprite.transform.localScale = new Vector2(theSprite.transform.localScale.x, worldScreenHeight / height / fitToScreenHeight);
	    }
	}
}
