using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the host's part of the engine: builds each scene (Scenes), runs frames, turns typed
/// commands into the player's input and tells what the screen shows.
/// </summary>
public class Host
{
	public Host(string dataPath, string statementLink, string nounLink)
	{
		EngineHost.Reset();
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		Scenes.statementLink = statementLink ?? string.Empty;
		Scenes.nounLink = nounLink ?? string.Empty;
		EngineHost.sceneBuilder = Scenes.Build;
		EngineHost.LoadLevel("Menu");
		Frame();
	}

	/// <summary>Runs one command and returns what the screen then shows.</summary>
	public string Run(string command)
	{
		string[] words = command.Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
		int n;
		switch (words[0])
		{
			case "scene":
				if (!Scenes.Has(arg))
				{
					return "No scene " + arg + "\n";
				}
				EngineHost.LoadLevel(arg);
				Frame();
				break;
			case "wait":
				if (!int.TryParse(arg, out n))
				{
					return "wait takes a number of frames\n";
				}
				for (int i = 0; i < n; i++)
				{
					Frame();
				}
				break;
			case "hold":
				if (!int.TryParse(arg, out n))
				{
					return "hold takes a number of frames\n";
				}
				Vector2 free = FreePoint();
				for (int i = 0; i < n; i++)
				{
					Frame(Touch(i == 0 ? TouchPhase.Began : TouchPhase.Stationary, free));
				}
				break;
			case "tap":
				Vector2? point = PointOf(arg);
				if (point == null)
				{
					return "Nothing to tap named " + arg + "\n";
				}
				Frame(Touch(TouchPhase.Began, point.Value));
				Frame();
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(arg, out key))
				{
					return "No key " + arg + "\n";
				}
				Input.keysUp.Add(key);
				Frame();
				Input.keysUp.Clear();
				break;
			case "look":
				GameObject go = Find(arg, false);
				if (go == null)
				{
					return "No object " + arg + "\n";
				}
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				return go.name + " at " + go.transform.position + " scale " + go.transform.lossyScale
					+ " sprite " + (sr == null || sr.sprite == null ? "none" : sr.sprite.name)
					+ (go.activeInHierarchy ? " active" : " inactive") + "\n";
			default:
				return "Unknown command " + words[0] + "\n";
		}
		return Screen();
	}

	/// <summary>The frame and scene, then each active button and text, the sound and the last frame's GUI.</summary>
	public string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("frame " + EngineHost.frameCount + ", scene " + EngineHost.loadedLevel + "\n");
		foreach (GameObject go in EngineHost.Objects)
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			Button b = go.GetComponent<Button>();
			if (b != null)
			{
				sb.Append("  button " + go.name + (b.locked ? " (locked)" : string.Empty) + "\n");
			}
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null && text.text != string.Empty)
			{
				sb.Append("  text " + text.text.Replace("\n", " ") + "\n");
			}
		}
		sb.Append("  sound volume " + AudioListener.volume + (AudioListener.pause ? ", paused" : string.Empty) + "\n");
		foreach (GUI.Item item in GUI.items)
		{
			sb.Append("  gui " + item.kind + " " + item.text + "\n");
		}
		return sb.ToString();
	}

	/// <summary>An object of that name, an active one first.</summary>
	public static GameObject Find(string name, bool activeOnly)
	{
		GameObject found = null;
		foreach (GameObject go in EngineHost.Objects)
		{
			if (go.name == name && (found == null || go.activeInHierarchy))
			{
				found = go;
			}
		}
		return found != null && (found.activeInHierarchy || !activeOnly) ? found : null;
	}

	static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		EngineHost.Frame();
		Input.touches = new Touch[0];
	}

	static Touch Touch(TouchPhase phase, Vector2 position)
	{
		Touch t = new Touch();
		t.phase = phase;
		t.position = position;
		return t;
	}

	/// <summary>The centre of an active object, or of a GUI button of the last frame, in touch pixels from the bottom left.</summary>
	static Vector2? PointOf(string name)
	{
		GameObject go = Find(name, true);
		if (go != null)
		{
			return Camera.main.WorldToScreenPoint(go.transform.position);
		}
		foreach (GUI.Item item in GUI.items)
		{
			if (item.kind == "button" && item.text == name)
			{
				return new Vector2(item.rect.center.x, UnityEngine.Screen.height - item.rect.center.y);
			}
		}
		return null;
	}

	/// <summary>A point of the screen that holds no sprite button and no GUI button.</summary>
	static Vector2 FreePoint()
	{
		for (int y = 1; y < 10; y++)
		{
			for (int x = 1; x < 10; x++)
			{
				Vector2 p = new Vector2(UnityEngine.Screen.width * x / 10f, UnityEngine.Screen.height * y / 10f);
				if (!OnButton(p))
				{
					return p;
				}
			}
		}
		return new Vector2(0, 0);
	}

	static bool OnButton(Vector2 p)
	{
		foreach (GameObject go in EngineHost.Objects)
		{
			SpriteCollider sc = go.GetComponent<SpriteCollider>();
			if (go.activeInHierarchy && go.GetComponent<Button>() != null && sc != null && sc.CheckScreenPoint(p))
			{
				return true;
			}
		}
		foreach (GUI.Item item in GUI.items)
		{
			if (item.kind == "button" && item.rect.Contains(new Vector2(p.x, UnityEngine.Screen.height - p.y)))
			{
				return true;
			}
		}
		return false;
	}
}
