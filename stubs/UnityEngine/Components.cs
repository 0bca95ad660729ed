// Stand-ins for the engine's drawing, sound and asset types. Nothing is drawn or played: a sprite
// is a named blank with a size, a clip has a length, and the rest keeps the state the scripts read.
using System;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public readonly Bounds bounds;

		public Sprite(string name, float width, float height)
		{
			this.name = name;
			bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;

		/// <summary>The sprite's size times the lossy scale, centred on the position.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = sprite == null ? Vector3.zero : Vector3.Scale(sprite.bounds.size, transform.lossyScale);
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x), Math.Abs(size.y), 0));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in EngineHost.objects)
				{
					Camera c = o.GetComponent<Camera>();
					if (c != null && c.enabled && o.activeInHierarchy)
					{
						return c;
					}
				}
				return null;
			}
		}

		float Height { get { return orthographicSize * 2; } }
		float Width { get { return Height * Screen.width / Screen.height; } }

		/// <summary>For the orthographic camera: pixels from the bottom left to world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * Width, c.y + (p.y / Screen.height - 0.5f) * Height, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / Width + 0.5f) * Screen.width, ((p.y - c.y) / Height + 0.5f) * Screen.height, p.z);
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
