// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform. Waking, messages and the frame itself are run by EngineHost (Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and a component fails the cast, whereas Unity
			// also clones components.
			return EngineHost.Copy((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return EngineHost.Copy((GameObject)original, position);
		}

		/// <summary>Destroys a GameObject and its children at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// A component fails the cast here, whereas Unity's Destroy removes just that
			// component.
			EngineHost.destroyQueue.Add(new KeyValuePair<GameObject, float>((GameObject)obj, t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool prefab;
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !transform.root.gameObject.prefab)
			{
				EngineHost.SetActiveTree(this, value);
			}
		}

		/// <summary>The component wakes at the start of the next frame, once the host has set its fields.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;

		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (value == enabledSelf)
				{
					return;
				}
				enabledSelf = value;
				if (awoken && gameObject.activeInHierarchy)
				{
					EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>No rotation. Setting parent keeps the child's local values.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			// Unity's parent setter keeps the world position instead, so a child put under an
			// offset or scaled parent ends up somewhere else here.
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 d = value - parentTransform.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
	}
}
