using System.Globalization;
using System.Text;
using UnityEngine;

public class Utils
{
	/// <summary>
	/// Plays the clip unless the sound setting under Public.AUDIO is 0.
	/// </summary>
	public static void PlayOneShot(AudioSource source, AudioClip clip)
	{
		if (PlayerPrefs.GetInt(Public.AUDIO, 1) != 0)
		{
			source.PlayOneShot(clip);
		}
	}
	
	/// <summary>
	/// Turns each Vietnamese letter into its plain Latin letter: Ố to O, Đ to D.
	/// </summary>
	public static string ConvertVN(string text)
	{
		StringBuilder result = new StringBuilder();
		foreach (char c in text.Normalize(NormalizationForm.FormD))
		{
			if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
			{
				result.Append(c);
			}
		}
		return result.ToString().Replace('Đ', 'D').Replace('đ', 'd');
	}
	
	public static bool IsNumeric(string text)
	{
		foreach (char c in text)
		{
			if (c < '0' || c > '9')
			{
				return false;
			}
		}
		return text.Length > 0;
	}
	
	/// <summary>
	/// Wraps the text at spaces so that no line is wider than width on the screen.
	/// </summary>
	public static void FormatGuiTextArea(GUIText guiText, float width)
	{
		string[] lines = guiText.text.Split('\n');
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < lines.Length; i++)
		{
			string line = string.Empty;
			foreach (string word in lines[i].Split(' '))
			{
				guiText.text = line + " " + word;
				if (line.Length > 0 && guiText.GetScreenRect().width > width)
				{
					result.Append(line).Append('\n');
					line = word;
				}
				else
				{
					line = line.Length > 0 ? line + " " + word : word;
				}
			}
			result.Append(line).Append(i < lines.Length - 1 ? "\n" : string.Empty);
		}
		guiText.text = result.ToString();
	}
	
	/// <summary>
	/// Opens the link saved under Public.HOT_GAME, else the store's search for games.
	/// </summary>
	public static void OpenHotGame()
	{
		Application.OpenURL(PlayerPrefs.GetString(Public.HOT_GAME, "market://search?q=games"));
	}
}
