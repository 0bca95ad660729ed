// Stand-ins for the engine's input, time, random, logging, saved settings, application and web
// request services, and its script attributes. The host sets the input of each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Stationary,
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode
	{
		Escape,
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		/// <summary>The keys released this frame.</summary>
		public static readonly List<KeyCode> keysUp = new List<KeyCode>();

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Time
	{
		public const float frameTime = 1 / 30f;
		public static float timeScale = 1;

		public static float deltaTime { get { return frameTime * timeScale; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>max is left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Kept in a file in Application.persistentDataPath, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		static string Path { get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Load()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(Path))
			{
				foreach (string line in File.ReadAllLines(Path))
				{
					string[] kv = line.Split('=');
					prefs[kv[0]] = int.Parse(kv[1]);
				}
			}
			return prefs;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in prefs)
			{
				lines.Add(kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines(Path, lines);
		}
	}

	public static class Application
	{
		/// <summary>A folder on disk that the host sets.</summary>
		public static string persistentDataPath = ".";

		/// <summary>The host has no editor, so it always plays.</summary>
		public static bool isPlaying { get { return true; } }

		/// <summary>Takes effect at the end of the frame: all but the kept objects go, then the host builds the scene.</summary>
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }

		/// <summary>No browser here: prints the URL.</summary>
		public static void OpenURL(string url) { Console.WriteLine("Opening URL: " + url); }
	}

	/// <summary>Downloads its URL (http, https or file) in the background.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<(string text, string error)> download;

		public WWW(string url)
		{
			download = string.IsNullOrEmpty(url) ? Task.FromResult((string.Empty, (string)null)) : Task.Run(() => Fetch(url));
		}

		static async Task<(string, string)> Fetch(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					return (File.ReadAllText(uri.LocalPath), null);
				}
				using (HttpResponseMessage response = await client.GetAsync(uri))
				{
					string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
					return (await response.Content.ReadAsStringAsync(), error);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("WWW: " + url + ": " + e.Message);
				return (string.Empty, e.Message);
			}
		}

		public bool isDone { get { return download.IsCompleted; } }

		/// <summary>The body, even of an error status; "" when nothing came.</summary>
		public string text { get { return download.IsCompleted ? download.Result.text : string.Empty; } }

		/// <summary>The failure or error status, or null.</summary>
		public string error { get { return download.IsCompleted ? download.Result.error : null; } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
