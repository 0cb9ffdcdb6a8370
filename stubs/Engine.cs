// Stand-in for the Unity engine: objects, components, their messages, scenes and the host's hooks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Unity also accepts a GameObject or another object here; this stub handles only
			// components.
			var component = original as Component;
			var clone = component.gameObject.Clone();
			return (T)(Object)clone.components[component.gameObject.components.IndexOf(component)];
		}
	}

	public class ScriptableObject : Object { }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Host.invokes.Add(Tuple.Create(Time.time + time, this, methodName));

		public void StartCoroutine(string methodName, object value)
		{
			var routine = (IEnumerator)Host.Call(this, methodName, value);
			// Later steps run each frame after Update. Any yielded value other than an
			// AsyncOperation waits just one frame, where Unity would honour a WaitForSeconds.
			if (routine.MoveNext())
				Host.routines.Add(Tuple.Create(this, routine));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public bool activeSelf { get; private set; }
		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
				Host.Call(component, "OnEnable", null);
			return component;
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			// Only this object's components get OnEnable or OnDisable; unlike in Unity, children
			// are not deactivated with their parent.
			foreach (var component in components.ToArray())
				Host.Call(component, value ? "OnEnable" : "OnDisable", null);
		}

		internal GameObject Clone()
		{
			var clone = new GameObject(name + "(Clone)") { activeSelf = false };
			clone.components.Clear();
			foreach (var component in components)
				clone.Add(component.CopyTo(clone));
			foreach (var child in transform.children)
				child.gameObject.Clone().transform.SetParent(clone.transform);
			clone.SetActive(activeSelf);
			return clone;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		/// <summary>
		/// In this stub this is a plain stored vector; in Unity right is derived from the rotation,
		/// and setting it rotates the transform.
		/// </summary>
		public Vector3 right { get; set; } = new Vector3(1, 0, 0);

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform value)
		{
			parent?.children.Remove(this);
			parent = value;
			value?.children.Add(this);
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (Transform)base.CopyTo(owner);
			copy.children = new List<Transform>();
			copy.parent = null;
			return copy;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public class AsyncOperation
	{
		internal Scene scene;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
	}

	// What Unity itself does around the scripts: the build list, object creation, frames, key presses and editor messages.
	public static class Host
	{
		internal static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
		internal static List<Tuple<MonoBehaviour, IEnumerator>> routines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<Component> started = new HashSet<Component>();

		// Starts the app afresh in the first scene of the build list, with no objects, time or saved values.
		public static void Begin(params string[] buildList)
		{
			SceneManager.buildList = buildList;
			SceneManager.Load(new Scene { name = buildList[0] });
			SceneManager.loads.Clear();
			Time.time = 0;
			invokes.Clear();
			routines.Clear();
			started.Clear();
			PlayerPrefs.DeleteAll();
		}

		// Creates an object as a scene load would: its fields are set before it is activated.
		public static T Create<T>(Action<T> setup = null) where T : Component, new()
		{
			var go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			var component = go.AddComponent<T>();
			setup?.Invoke(component);
			go.SetActive(true);
			return component;
		}

		public static void Press(KeyCode key) => keys.Add(key);

		// Sends an editor message such as OnValidate.
		public static void Send(Object target, string message) => Call(target, message, null);

		// One frame: due Invokes, scene loads, Start then Update of the active objects, then coroutines.
		public static void Frame(float seconds)
		{
			Time.time += seconds;
			Time.timeSinceLevelLoad += seconds;
			var stepping = routines.ToArray();
			foreach (var due in invokes.Where(invoke => invoke.Item1 <= Time.time).ToArray())
			{
				invokes.Remove(due);
				Call(due.Item2, due.Item3, null);
			}
			SceneManager.Step();
			foreach (var go in SceneManager.objects.ToArray())
				foreach (var component in go.components.ToArray())
					if (go.activeSelf)
					{
						if (started.Add(component))
							Call(component, "Start", null);
						Call(component, "Update", null);
					}
			foreach (var routine in stepping)
			{
				var wait = routine.Item2.Current as AsyncOperation;
				if (!routine.Item1.gameObject.activeSelf || (wait == null || wait.isDone) && !routine.Item2.MoveNext())
					routines.Remove(routine);
			}
			keys.Clear();
		}

		// Calls a method by name, looked up along the class chain; the value goes only to a method that takes one.
		internal static object Call(object target, string name, object value)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType)
				foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name)
						return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
			return null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		internal static string[] buildList;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		static Scene active;

		public static Scene GetActiveScene() => active;

		/// <summary>
		/// This stub switches scenes at once, and an unknown name gets build index -1. Unity's
		/// LoadScene finishes on the next frame and refuses a scene outside the build list.
		/// </summary>
		public static void LoadScene(string sceneName) => Load(Named(sceneName));

		public static AsyncOperation LoadSceneAsync(string sceneName) => Queue(Named(sceneName));

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Queue(new Scene { name = buildList[sceneBuildIndex], buildIndex = sceneBuildIndex });

		static Scene Named(string name) => new Scene { name = name, buildIndex = Array.IndexOf(buildList, name) };

		static AsyncOperation Queue(Scene scene)
		{
			var load = new AsyncOperation { scene = scene };
			loads.Add(load);
			return load;
		}

		// Replaces the active scene: the old scene's objects are disabled and dropped.
		internal static void Load(Scene scene)
		{
			// Old objects only get OnDisable; Unity destroys them and sends OnDestroy as well.
			foreach (var go in objects.ToArray())
				go.SetActive(false);
			objects.Clear();
			active = scene;
			Time.timeSinceLevelLoad = 0;
		}

		// Each frame a load's progress rises by 0.3 up to 0.9; on the frame after, it completes.
		internal static void Step()
		{
			foreach (var load in loads.ToArray())
				if (load.progress < 0.9f)
					load.progress = Math.Min(0.9f, load.progress + 0.3f);
				else
				{
					loads.Remove(load);
					load.progress = 1;
					load.isDone = true;
					Load(load.scene);
				}
		}
	}
}
