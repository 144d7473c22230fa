// Stand-in for the Unity engine's own part: the object registry, the player loop, coroutines and
// scene loading. The host registers the scenes and runs the frames; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityStandardAssets.CrossPlatformInput;

namespace StandIn
{
	public static class Engine
	{
		/// <summary>
		/// The unscaled length of one frame, in seconds.
		/// </summary>
		public const float FRAME_TIME = 0.02f;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly HashSet<GameObject> s_Kept = new HashSet<GameObject>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<string> s_BuildOrder = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
		static string s_PendingScene;
		static bool s_Loading;
		static int s_Frame;

		/// <summary>
		/// Every live game object, active or not, in the order they were made.
		/// </summary>
		public static List<GameObject> Objects
		{
			get { return s_Objects.ToList(); }
		}

		#region Host
		/// <summary>
		/// Adds a scene to the build settings: its build index is the order of registration.
		/// </summary>
		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
			s_BuildOrder.Add(name);
		}

		public static GameObject Find(string name)
		{
			return s_Objects.FirstOrDefault(gameObject => gameObject.name == name);
		}

		/// <summary>
		/// One frame: a pending scene load, Start for new behaviours, Update, then the coroutines.
		/// </summary>
		public static void Frame()
		{
			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				s_PendingScene = null;
				Load(scene);
			}
			s_Frame++;
			// Every frame lasts a fixed 0.02 s of unscaled time, so Time.time advances by 0.02 ×
			// timeScale whatever the real elapsed time; Unity measures the real frame time
			// instead.
			Time.deltaTime = FRAME_TIME * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += FRAME_TIME;
			CrossPlatformInputManager.NextFrame();

			List<MonoBehaviour> behaviours = s_Objects.SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour && !behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour && behaviour.started && behaviour.isActiveAndEnabled)
				{
					Send(behaviour, "Update");
				}
			}
			foreach (Coroutine coroutine in s_Coroutines.ToList())
			{
				if (s_Coroutines.Contains(coroutine) && coroutine.frame < s_Frame && Time.time >= coroutine.resumeAt)
				{
					Step(coroutine);
				}
			}
			// Velocity here is only derived from how far the object moved during the frame. No
			// physics runs, unlike Unity, where forces and collisions move bodies.
			foreach (Rigidbody body in s_Objects.SelectMany(gameObject => gameObject.GetComponents<Rigidbody>()))
			{
				body.Track();
			}
		}

		/// <summary>
		/// The application quits: every active behaviour hears OnApplicationQuit.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in s_Objects.SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).ToList())
			{
				if (behaviour.isActiveAndEnabled)
				{
					Send(behaviour, "OnApplicationQuit");
				}
			}
			Console.WriteLine("[quit]");
		}

		/// <summary>
		/// Forgets everything, as a new start of the application does.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in s_Objects.ToList())
			{
				Destroy(gameObject);
			}
			s_Scenes.Clear();
			s_BuildOrder.Clear();
			s_PendingScene = null;
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.unscaledTime = 0f;
			CrossPlatformInputManager.Reset();
			PlayerPrefs.Reset();
			Social.Reset();
			UnityPurchasing.Reset();
		}
		#endregion

		#region Scenes
		internal static void LoadScene(string name)
		{
			if (!s_Scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			s_PendingScene = name;
		}

		internal static void LoadScene(int buildIndex)
		{
			if (buildIndex < 0 || buildIndex >= s_BuildOrder.Count)
			{
				Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			LoadScene(s_BuildOrder[buildIndex]);
		}

		static void Load(string name)
		{
			foreach (GameObject gameObject in s_Objects.ToList())
			{
				if (!gameObject.transform.parent && !s_Kept.Contains(gameObject))
				{
					Destroy(gameObject);
				}
			}
			Console.WriteLine("[scene] " + name + " loaded");
			int first = s_Objects.Count;
			s_Loading = true;
			try
			{
				s_Scenes[name]();
			}
			finally
			{
				s_Loading = false;
			}
			foreach (GameObject gameObject in s_Objects.Skip(first).ToList())
			{
				if (!gameObject.transform.parent && gameObject.activeSelf)
				{
					OnActiveChanged(gameObject, true);
				}
			}
		}
		#endregion

		#region Objects
		internal static void Register(GameObject gameObject)
		{
			s_Objects.Add(gameObject);
		}

		internal static T FindObjectOfType<T>() where T : UnityEngine.Object
		{
			foreach (GameObject gameObject in s_Objects)
			{
				T found = gameObject.GetComponent<T>();
				if (found && gameObject.activeInHierarchy)
				{
					return found;
				}
			}
			return null;
		}

		internal static void Keep(UnityEngine.Object target)
		{
			Transform root = target is GameObject gameObject ? gameObject.transform : ((Component)target).transform;
			while (root.parent)
			{
				root = root.parent;
			}
			s_Kept.Add(root.gameObject);
		}

		/// <summary>
		/// Destruction takes effect at once and removes the object, its children and any coroutines
		/// of destroyed owners right away; Unity delays Destroy until after the current Update
		/// loop.
		/// </summary>
		internal static void Destroy(UnityEngine.Object target)
		{
			if (!target)
			{
				return;
			}
			if (target is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToList())
				{
					Destroy(child.gameObject);
				}
				gameObject.transform.SetParent(null, false);
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
				}
				s_Objects.Remove(gameObject);
				s_Kept.Remove(gameObject);
			}
			target.destroyed = true;
			s_Coroutines.RemoveAll(coroutine => !coroutine.owner);
		}

		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : UnityEngine.Object
		{
			GameObject source = original as GameObject ?? ((Component)(UnityEngine.Object)original).gameObject;
			GameObject clone;
			s_Loading = true;
			try
			{
				clone = Clone(source, null);
			}
			finally
			{
				s_Loading = false;
			}
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeSelf)
			{
				OnActiveChanged(clone, true);
			}
			return original is GameObject ? (T)(UnityEngine.Object)clone : (T)(UnityEngine.Object)clone.GetComponent(original.GetType());
		}

		static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.SetActive(source.activeSelf);
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Skip(1))
			{
				Component copy = (Component)component.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour behaviour)
				{
					behaviour.awoken = false;
					behaviour.started = false;
				}
				clone.components.Add(copy);
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, clone.transform);
			}
			return clone;
		}
		#endregion

		#region Messages
		/// <summary>
		/// Calls a Unity message such as Awake or Update, the most derived one, whatever its access.
		/// An exception is logged and the loop goes on, as in Unity.
		/// </summary>
		static void Send(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			if (!s_Messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				s_Messages[(type, message)] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
		{
			foreach (MonoBehaviour behaviour in root.GetComponents<MonoBehaviour>())
			{
				yield return behaviour;
			}
			foreach (Transform child in root.transform.children.ToList())
			{
				foreach (MonoBehaviour behaviour in Behaviours(child.gameObject))
				{
					yield return behaviour;
				}
			}
		}

		static bool ActiveUpTo(GameObject gameObject, GameObject top)
		{
			for (Transform t = gameObject.transform; t.gameObject != top; t = t.parent)
			{
				if (!t.gameObject.activeSelf)
				{
					return false;
				}
			}
			return true;
		}

		static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour && behaviour.isActiveAndEnabled)
			{
				Send(behaviour, "OnEnable");
			}
		}

		internal static void OnActiveChanged(GameObject gameObject, bool active)
		{
			if (s_Loading)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in Behaviours(gameObject).ToList())
			{
				if (!behaviour || !ActiveUpTo(behaviour.gameObject, gameObject))
				{
					continue;
				}
				if (active)
				{
					Wake(behaviour);
				}
				else if (behaviour.awoken)
				{
					StopCoroutines(behaviour);
					if (behaviour.enabled)
					{
						Send(behaviour, "OnDisable");
					}
				}
			}
		}

		internal static void OnAdded(Component component)
		{
			if (!s_Loading && component is MonoBehaviour behaviour && component.gameObject.activeInHierarchy)
			{
				Wake(behaviour);
			}
		}

		internal static void OnEnabledChanged(Behaviour target)
		{
			if (s_Loading || !(target is MonoBehaviour behaviour) || !behaviour.gameObject.activeInHierarchy)
			{
				return;
			}
			if (behaviour.enabled)
			{
				Wake(behaviour);
			}
			else if (behaviour.awoken)
			{
				Send(behaviour, "OnDisable");
			}
		}
		#endregion

		#region Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			s_Coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			s_Coroutines.RemoveAll(coroutine => coroutine.owner == owner);
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled time.
		/// </summary>
		static void Step(Coroutine coroutine)
		{
			coroutine.frame = s_Frame;
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				s_Coroutines.Remove(coroutine);
				return;
			}
			// Only WaitForSeconds delays the coroutine. Any other yielded value, such as a nested
			// coroutine or WaitForEndOfFrame, resumes on the next frame, whereas Unity waits for
			// that coroutine or for the end of the frame.
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
		}
		#endregion
	}
}
