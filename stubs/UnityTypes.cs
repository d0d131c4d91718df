// Stand-in for the Unity engine (UnityEngine), not Unity itself: plain data, components without
// a renderer, sound or animation behind them, the immediate-mode GUI, and textures that encode
// to PNG. Only the members that the game's scripts call, plus what the host needs.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum HideFlags { None, HideAndDontSave }
	public enum ScaleMode { StretchToFill, ScaleAndCrop }
	public enum FontStyle { Normal }
	public enum TextAnchor { MiddleLeft, MiddleRight }
	public enum TextureFormat { ARGB32 }
	public enum EventType { Repaint }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Rotates about z, then x, then y, as Unity's Euler does.
		public static Quaternion Euler(Vector3 e) { return axis(e.y, 0, 1, 0) * axis(e.x, 1, 0, 0) * axis(e.z, 0, 0, 1); }

		private static Quaternion axis(float degrees, float x, float y, float z)
		{
			float s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Vector3 size { get { return extents * 2; } }
	}

	public class Sprite : Object { public Bounds bounds; }
	public class AudioClip : Object { }
	public class Renderer : Component { public Bounds bounds; }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool holds(Vector2 point)
		{
			Vector3 centre = transform.position, scale = transform.localScale;
			return Math.Abs(point.x - centre.x) <= size.x * Math.Abs(scale.x) / 2 && Math.Abs(point.y - centre.y) <= size.y * Math.Abs(scale.y) / 2;
		}
	}

	// No animation here: the trigger is taken and nothing moves.
	public class Animator : Component { public void SetTrigger(string name) { } }

	public class AudioSource : Component
	{
		/// <summary>
		/// Unity plays the clip; this stub only writes "sound " and the clip name to the console,
		/// which the tests read.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name); }
	}

	public class WWWForm
	{
		internal Dictionary<string, object> fields = new Dictionary<string, object>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { fields[fieldName] = new KeyValuePair<string, byte[]>(fileName, contents); }
	}

	public class Event
	{
		/// <summary>
		/// One shared event whose type stays Repaint, unlike Unity, where Event.current changes
		/// with each GUI event.
		/// </summary>
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		// stand-in only: the texts labelled or edited in this frame
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text) { labels.Add(text); }

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			labels.Add(text + Input.inputString);
			return text + Input.inputString;
		}
		/// <summary>
		/// Draws nothing, unlike Unity's GUI.DrawTexture.
		/// </summary>
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0) { }
	}

	public class GUIText : Component
	{
		public string text = string.Empty;
		public int fontSize;

		// Measured roughly: half the font size a character, the font size a line.
		public Rect GetScreenRect()
		{
			string[] lines = text.Split('\n');
			return new Rect(0, 0, lines.Max(l => l.Length) * fontSize / 2f, lines.Length * fontSize);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		private Color[] pixels;

		/// <summary>
		/// The format and mipmap arguments are ignored; every pixel is kept as a Color, starting
		/// clear.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		// The screen has no pixels: they are left clear.
		public void ReadPixels(Rect source, int destX, int destY) { pixels = new Color[width * height]; }
		/// <summary>
		/// Uploads nothing, unlike Unity's Apply; EncodeToPNG reads the pixel array whether or not
		/// Apply ran.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream rows = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(rows, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--)
				{
					zlib.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color c = pixels[y * width + x];
						foreach (float f in new float[] { c.r, c.g, c.b, c.a })
							zlib.WriteByte((byte)(Math.Clamp(f, 0, 1) * 255));
					}
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			chunk(png, "IHDR", bigEndian(width).Concat(bigEndian(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			chunk(png, "IDAT", rows.ToArray());
			chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void chunk(Stream png, string type, byte[] data)
		{
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.Write(bigEndian(data.Length));
			png.Write(body);
			png.Write(bigEndian((int)~crc));
		}

		private static byte[] bigEndian(int value)
		{
			byte[] bytes = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(bytes, value);
			return bytes;
		}
	}
}
