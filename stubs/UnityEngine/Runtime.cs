// Stand-in for the Unity engine's static services (time, screen, input, application, prefs, GUI, WWW).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		/// <summary>
		/// Fixed at 0.02 and read-only in this stub, whereas Unity lets scripts set fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields fixed at 800 by 480 in this stub, whereas Unity's width and height are
		/// read-only and report the real screen.
		/// </summary>
		public static int width = 800, height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode key;
		internal static Vector2? tap;
		public static Vector3 acceleration;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode k) => key == k;
		/// <summary>
		/// Only button 0 can report a press here, and only on a frame with a tap, whereas Unity
		/// reports every mouse button from the real input.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && tap != null;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index) => Engine.loading = index;
		public static void LoadLevel(string name) => Engine.loading = Engine.Scenes.FindIndex(s => s.name == name);

		public static void OpenURL(string url)
		{
			Engine.Opened.Add(url);
			Engine.Log("open " + url);
		}

		public static void Quit()
		{
			Engine.Quit = true;
			PlayerPrefs.Save(); // the engine writes the prefs when the application quits
			Engine.Log("quit");
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Engine.Vibrations++;
			Engine.Log("vibrate");
		}
	}

	// Kept in the file named by Engine.PrefsPath (the PLAYERPREFS setting), written by Save.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Load(string path)
		{
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}

		public static void Save()
		{
			if (Engine.PrefsPath != null)
				File.WriteAllLines(Engine.PrefsPath, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) => values.Remove(key);
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter }
	public enum FontStyle { Normal, Bold }

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
	}

	// One thing drawn in a frame: its kind, rect (GUI coordinates, origin top left), art name or text, colour and rotation.
	public class Draw
	{
		public string kind, label;
		public Rect rect;
		public Color color;
		public float angle;
		public override string ToString() => $"{kind} {label} {rect}" + (angle != 0 ? $" turned {angle:0.#}" : "") + (color.a != 1 ? $" alpha {color.a:0.##}" : "");
	}

	public static class GUI
	{
		public static Color color = Color.white, backgroundColor = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();
		internal static float angle;

		static void Record(string kind, Rect rect, string label) =>
			Engine.drawing.Add(new Draw { kind = kind, rect = rect, label = label, color = color, angle = angle });

		public static void Box(Rect rect, string text) => Record("box", rect, text);
		public static void Box(Rect rect, Texture image) => Record("box", rect, image?.name);
		public static void DrawTexture(Rect rect, Texture image) => Record("texture", rect, image?.name);

		// True when this frame's tap lies in the rect; the first button that holds it takes it.
		public static bool Button(Rect rect, Texture image)
		{
			Record("button", rect, image?.name);
			if (Input.tap is Vector2 p && rect.Contains(p) && !Engine.tapTaken)
				return Engine.tapTaken = true;
			return false;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The pivot is ignored and the angle is only added to what is drawn next, whereas Unity
		/// rotates the GUI matrix around the given point.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
	}

	// A GET through HttpClient, which honours the http_proxy setting.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> request;
		readonly string url;

		public WWW(string url)
		{
			this.url = url;
			request = client.GetByteArrayAsync(url);
		}

		internal void Wait()
		{
			try { request.Wait(TimeSpan.FromSeconds(10)); }
			catch (AggregateException e) { Engine.Log("WWW " + url + ": " + e.InnerException.Message); }
		}

		byte[] bytes => request.IsCompletedSuccessfully ? request.Result : new byte[0];

		public string text => System.Text.Encoding.UTF8.GetString(bytes);

		public Texture2D texture
		{
			get
			{
				try
				{
					var image = StbImageSharp.ImageResult.FromMemory(bytes);
					return new Texture2D(image.Width, image.Height) { name = url };
				}
				catch (Exception) { return new Texture2D(8, 8) { name = url }; } // the engine's stand-in for an unreadable image
			}
		}
	}
}
