// Stand-in for the Unity engine's object model: Object (with Unity's "destroyed equals null"),
// GameObject, Component, Behaviour, MonoBehaviour, Transform and RectTransform. The frame loop that
// drives them is StandIn.Player (Player.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		public static void Destroy(Object obj)
		{
			Player.Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Player.Destroy(obj, t);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = Player.Clone(source, position, rotation);
			if (original is GameObject)
				return copy as T;
			return copy.components.Find(c => c.GetType() == original.GetType()) as T;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate<Object>(original, position, rotation);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object found in Player.FindAll(type))
				return found;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Player.FindAll(type);
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				typed.SetValue(found[i], i);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool awoken;
		internal bool asset;
		public string tag = "Untagged";
		Transform transformValue;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.Register(this);
		}

		public Transform transform { get { return transformValue; } }

		public bool activeSelf { get { return activeSelfValue && !destroyed; } }

		/// <summary>Activity does not pass down from parents here: an object is active in the hierarchy when it is active itself and not a prefab.</summary>
		public bool activeInHierarchy { get { return activeSelf && !asset; } }

		public GameObject gameObject { get { return this; } }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			activeSelfValue = value;
			Player.ActiveChanged(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Adds a component; the engine wakes it at once when the object is live and active. A
		/// RectTransform takes the place of the plain Transform, as on a UI object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.Attach(this);
			if (component is Transform added)
			{
				if (transformValue != null)
				{
					added.parent = transformValue.parent;
					added.position = transformValue.position;
					added.localScale = transformValue.localScale;
					added.eulerAngles = transformValue.eulerAngles;
					components.Remove(transformValue);
				}
				transformValue = added;
			}
			components.Add(component);
			Player.ComponentAdded(this, component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Player.Find(name);
		}
	}

	public class Component : Object
	{
		GameObject owner;

		internal void Attach(GameObject gameObject)
		{
			owner = gameObject;
			name = gameObject.name;
		}

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		/// <summary>A copy of this component for an instantiated object, not yet woken.</summary>
		internal Component CloneFor(GameObject copy)
		{
			Component cloned = (Component)MemberwiseClone();
			cloned.owner = copy;
			if (cloned is MonoBehaviour behaviour)
				behaviour.awoken = behaviour.started = false;
			return cloned;
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				OnEnabledChanged();
			}
		}

		internal virtual void OnEnabledChanged()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Player.Invoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Player.CancelInvoke(this);
		}
	}

	/// <summary>
	/// Position, scale and angles. A scene may give a transform a parent: its position then follows
	/// the parent's moves (only the position; scale, rotation and active state do not pass down).
	/// </summary>
	public class Transform : Component
	{
		Transform parentValue;
		/// <summary>The offset from the parent's position, or the position when there is no parent.</summary>
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get
			{
				if (parentValue == null)
					return localPosition;
				Vector3 origin = parentValue.position;
				return new Vector3(origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
			}
			set
			{
				Vector3 origin = parentValue == null ? Vector3.zero : parentValue.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 world = position;
				parentValue = value;
				position = world;
			}
		}

		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } }
	}

	/// <summary>A UI transform: anchoredPosition is its offset from its parent in the canvas plane.</summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
