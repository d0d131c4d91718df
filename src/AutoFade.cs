using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen to a colour, loads a level and fades back, on an object of its own that the
/// load keeps. A second call while one runs is ignored.
/// </summary>
public class AutoFade : MonoBehaviour
{
	private Texture2D texture;
	private float alpha;
	
	public static void LoadLevel(string level, float fadeOut, float fadeIn, Color color)
	{
		if (FindObjectsOfType<AutoFade>().Length > 0)
		{
			return;
		}
		GameObject obj = new GameObject("AutoFade");
		DontDestroyOnLoad(obj);
		AutoFade fade = obj.AddComponent<AutoFade>();
		fade.texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		fade.texture.SetPixel(0, 0, color);
		fade.texture.Apply();
		fade.StartCoroutine(fade.fade(level, fadeOut, fadeIn));
	}
	
	private IEnumerator fade(string level, float fadeOut, float fadeIn)
	{
		while (alpha < 1)
		{
			yield return new WaitForEndOfFrame();
			alpha += Time.deltaTime / fadeOut;
		}
		Application.LoadLevel(level);
		while (alpha > 0)
		{
			yield return new WaitForEndOfFrame();
			alpha -= Time.deltaTime / fadeIn;
		}
		Destroy(gameObject);
	}
	
	void OnGUI()
	{
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
	}
}
