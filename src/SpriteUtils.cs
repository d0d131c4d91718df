/*
 * Maps a character to its sprite: digits and letters are searched in Public.number and
 * Public.letter, the matching index picks from the normal or white sprite array, and a space maps
 * to the backspace sprite.
 */
using System;
using UnityEngine;

public class SpriteUtils
{
		public SpriteUtils ()
		{
		}
		
		public static Sprite getSprite (char c)
		{
				Sprite sprite = null;
				// IsNumber and IsLetter also accept characters missing from the tables, such as
				// lowercase letters or J, so those run through the loop without a match and null
				// is returned.
				if (char.IsNumber (c)) {
						int len = Public.number.Length;
						for (int i = 0; i < len; i++) {
								if (c == Public.number [i]) {
										sprite = Public.sprNumber [i];
										break;
								}
						}	
				} else if (char.IsLetter (c)) {
						int len = Public.letter.Length;
						for (int i = 0; i < len; i++) {
								if (c == Public.letter [i]) {
										sprite = Public.sprLetter [i];
										break;
								}
						}	
				} else if (c.Equals (' ')) {
						sprite = Public.sprBackSpace;
				}
				return sprite;
		}
		
		public static Sprite getSprite_White (char c)
		{
				Sprite sprite = null;
				if (char.IsNumber (c)) {
						int len = Public.number.Length;
						for (int i = 0; i < len; i++) {
								if (c == Public.number [i]) {
										sprite = Public.sprNumber_White [i];
										break;
								}
						}	
				} else if (char.IsLetter (c)) {
						int len = Public.letter.Length;
						for (int i = 0; i < len; i++) {
								if (c == Public.letter [i]) {
										sprite = Public.sprLetter_White [i];
										break;
								}
						}	
				} else if (c.Equals (' ')) {
						sprite = Public.sprBackSpace;
				}
				return sprite;
		}
}
