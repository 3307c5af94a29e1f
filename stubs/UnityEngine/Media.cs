// Stand-in for Unity's animation, sound, rendering and drawing: Animator (its states come from a
// trigger-to-state table that the scene gives, as the controller asset would), AudioSource (Play
// and Stop are printed), Renderer, SpriteRenderer, Material, GUITexture, Texture2D (the frame read
// is blank; EncodeToPNG writes a real PNG), WWW (local files), GUI.Label and Gizmos (editor only).
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name)
		{
			return state == name;
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, string> transitions = new Dictionary<string, string>();
		public string state = "";

		public void SetTrigger(string name)
		{
			string next;
			if (transitions.TryGetValue(name, out next)) state = next;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { state = state };
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Console.WriteLine("[sound] play " + name);
		}

		public void Stop()
		{
			Console.WriteLine("[sound] stop " + name);
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class GUITexture : Behaviour
	{
	}

	public enum TextureFormat
	{
		RGBA32,
		RGB24
	}

	public class Texture2D : Object
	{
		int width;
		int height;
		byte[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// Nothing is rendered here, so the frame read is blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Array.Clear(pixels, 0, pixels.Length);
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
				return stream.ToArray();
			}
		}
	}

	// Reads file:// URLs only: the network is not here, and a bare path is no URL.
	public class WWW
	{
		public byte[] bytes;
		public string error;

		public WWW(string url)
		{
			if (!url.StartsWith("file://"))
			{
				error = "unsupported URL";
				return;
			}
			try
			{
				bytes = File.ReadAllBytes(url.Substring(7));
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		// What OnGUI drew in the last frame.
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(text);
		}
	}

	// Editor only: nothing is drawn.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
