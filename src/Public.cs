/*
 * Holds global static state: the current question text, character tables paired by index with
 * sprite arrays, key-name constants, a default coin amount, and pools of praise and taunt messages
 * for right and wrong answers.
 */
using System;
using UnityEngine;

public class Public
{
		public Public ()
		{
				
		}

	public static String question = string.Empty;
	public static String question1 = string.Empty;
	/// <summary>
	/// Parallel to sprLetter and sprLetter_White: the letter at index i uses the sprite at the same
	/// index, so both arrays need these 23 entries in this order. J, W and Z are absent, so
	/// SpriteUtils finds no sprite for them.
	/// </summary>
	public static char[] letter=new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'X', 'Y'};
	/// <summary>
	/// Parallel to sprNumber and sprNumber_White in the same way, from '0' at index 0 to '9' at
	/// index 9.
	/// </summary>
	public static char[] number=new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
	/// <summary>
	/// These arrays are null until assigned, and SpriteUtils indexes them directly, so a lookup
	/// that matches before assignment throws.
	/// </summary>
	public static Sprite[] sprLetter;
	public static Sprite[] sprNumber;
	public static Sprite[] sprLetter_White;
	public static Sprite[] sprNumber_White;
	public static Sprite[] sprButton;
	public static Sprite sprBackSpace;
	
	public const string PUZZLE_ID = "PUZZLE_ID";
	public const string LEVEL_ID = "LEVEL_ID";
	public const string COINT = "COINT";
	public const string AUDIO = "audio";
	public const string AUDIO_BACKGROUND = "audio_background";
	public const string IS_PROCESS_DATABASE = "PROCESS_DATABASE190865";
	public const string CURRENT_DATE = "CURRENT_DATE";
	public const int DEFAULT_COINT=100;
	public const string URL_UPDATE = "http://quiz-updates.example/DoVuiHaiNao/update.php";
	
	public const string PUZZLES_PLAYED = "PUZZLES_PLAYED";
	public const string PUZZLES = "PUZZLES";
	public const string HOT_GAME = "hot_game";
	
	//message
	public static string[] random_message_true =new string[] {
				"đại ca là sư phụ của những thiên tài!!!",//10.15
				"Chỉ số IQ của đại ca quá kinh!!!",//10.16
				"Woa, Ai mà giỏi zay ta!!!",//10.17
				"phải công nhận một điều là, đỉnh của đỉnh!!!",//10.17
				"bái đại ca làm sư phụ, khó vậy mà cũng trả lời được!!!",//10.17
				"hỏi tý không phải, đại ca có bằng tiến sỹ chưa, kekeke???",//10.17
				"đại ca mà đi thi, chắc phải giật 1 lúc hai giải!!!"//10.18
	};
	
				public static string[] random_message_false =new string[] {
				"sai rồi đại ca à. suy nghĩ kỵ chút đi!!!",//10.15
				"eo ơi, dễ ẹch vẫy mà không trả lời được, lêu lêu đại ca !!!",//10.16
				"chịu khó suy nghĩ kỹ chút đại ca ơi, sai bét rồi!!!",//10.16
				"chắc đại ca mệt rồi, mình giải lao 1 chút nhé đại ca!!!",//10.16
				"không biết thì phải hỏi em nè, đừng cố mà thành quá cố đại ca ơi!!!",//10.17
				"thôi cố thêm lần nữa nhé đại ca, đại ca muôn năm!!!",//10.17
				"đại ca mới bị gấu đá hay sao mà trả lời chán vậy ta!!!",//10.17
				"hay đại ca vừa mới bị mẹ đánh đít @@@",//10.17
				"nhiều lúc em thấy đại ca không thông minh bằng em!!!", //10.17
				"có cần em trợ giúp không đại ca ơi",//10.18
				"vãi cả đại ca, em biết đáp án rồi mà không thèm nói à nha!!!"//10.18
	};//10.17
	/// <summary>
	/// MyBehaviour.loadResource copies this array reference into its own field.
	/// </summary>
	public static Sprite[] sprMessageFacebook;



}
