// Stand-in for the Unity engine (UnityEngine): rendering, sound and data assets and components —
// Renderer, SpriteRenderer, Sprite, Texture2D, AudioSource, AudioClip, TextAsset, Camera — the
// file-backed PlayerPrefs, and UnityEngine.UI.Text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[field: SerializeField] public bool enabled { get; set; } = true;
		[field: SerializeField] public int sortingLayerID { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		[field: SerializeField] public Sprite sprite { get; set; }
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		internal Sprite() { }

		/// A sprite showing part of the texture (nothing is drawn here); it carries the texture's name.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture == null ? "" : texture.name };
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// (Stand-in only.) Blank placeholder clips from Resources last 1 second.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		[field: SerializeField] public AudioClip clip { get; set; }

		/// There is no sound device here: nothing is heard.
		public void Play() { }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset() : this("") { }
		public TextAsset(string text) { this.text = text ?? ""; }
		public override string ToString() { return text; }
	}

	public class Camera : Behaviour
	{
		[field: SerializeField] public float orthographicSize { get; set; } = 5f;

		/// The first enabled Camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Behaviour b in Engine.behaviours)
					if (b is Camera c && !c.destroyed && c.enabled && c.gameObject.tag == "MainCamera"
						&& !Engine.Held(c.gameObject) && c.gameObject.activeInHierarchy) return c;
				return null;
			}
		}

		/// Maps the Screen.width x Screen.height screen onto the orthographic view centred on the
		/// camera; z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float aspect = Screen.width / (float)Screen.height;
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize,
				c.z + position.z);
		}
	}

	/// Kept in a file (one "type<TAB>key<TAB>value" line each, escaped), written on Save, as Unity
	/// writes its prefs.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		static PlayerPrefs() { FilePath = Path.Combine(AppContext.BaseDirectory, "player.prefs"); }

		/// Setting it reloads the prefs from that file (none there: empty).
		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				values.Clear();
				if (!File.Exists(path)) return;
				foreach (string line in File.ReadAllLines(path))
				{
					string[] f = line.Split('\t');
					if (f.Length != 3) continue;
					string key = Unescape(f[1]), v = Unescape(f[2]);
					if (f[0] == "i" && int.TryParse(v, out int i)) values[key] = i;
					else if (f[0] == "s") values[key] = v;
				}
			}
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : 0;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : "";
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var kv in values)
				sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t')
					.Append(Escape(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return sb.ToString();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		[field: SerializeField] public string text { get; set; } = "";
	}
}
