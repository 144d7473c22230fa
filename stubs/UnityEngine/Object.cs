// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform. Only what the game's scripts use; StandIn.Engine runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name;
		internal bool destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// As in Unity, a destroyed object tests false and equal to null.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Returns only the name here; Unity's Object.ToString adds the type in brackets after
			// the name.
			return name;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.FindObjectOfType<T>();
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.Keep(target);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		private readonly Transform m_Transform;
		private bool m_Active = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every transform is a RectTransform here, so UI and world objects are alike.
			m_Transform = new RectTransform();
			m_Transform.gameObject = this;
			components.Add(m_Transform);
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get { return m_Active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			m_Active = value;
			if (wasActive != activeInHierarchy)
			{
				Engine.OnActiveChanged(this, !wasActive);
			}
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component) && component)
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public List<T> GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T t && component)
				{
					found.Add(t);
				}
			}
			return found;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.type) == null)
				{
					AddComponent(require.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.OnAdded(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject gameObject in Engine.Objects)
			{
				// A tag that is not defined gives null in this stub, unlike Unity, which throws.
				if (gameObject.tag == tag && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					Engine.OnEnabledChanged(this);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public class Transform : Component
	{
		private Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (m_Parent is not null)
			{
				m_Parent.children.Remove(this);
			}
			m_Parent = parent;
			if (parent)
			{
				parent.children.Add(this);
			}
			// Only world position and rotation are kept here; Unity also keeps the world scale by
			// adjusting localScale.
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			// The parents' localScale is left out of world position here, unlike Unity, where a
			// scaled parent scales its children's offsets.
			get { return m_Parent ? m_Parent.position + m_Parent.rotation * localPosition : localPosition; }
			set { localPosition = m_Parent ? Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position) : value; }
		}

		public Quaternion rotation
		{
			get { return m_Parent ? m_Parent.rotation * localRotation : localRotation; }
			set { localRotation = m_Parent ? Quaternion.Inverse(m_Parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Turns the transform by the given Euler angles about its own axes.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			// Equals the x and y of localPosition here; in Unity, anchoredPosition is measured
			// from the anchors' reference point.
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
