// Stand-in for the Unity engine (UnityEngine): a plain host, not the engine, that lets the game's scripts
// run. Objects, components, messages in Unity's order, coroutines, scene loading, and Engine, the frame
// driver that the host calls (the player loop's part, not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, enableCalled, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.activeInHierarchy && !Engine.loading)
				{
					if (value) Engine.Enable(this);
					else Engine.Disable(this);
				}
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, null, routine);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutine(this, methodName);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Engine.loading)
				return;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
			else if (was && !activeInHierarchy)
				Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null)
			{
				Engine.behaviours.Add(behaviour);
				if (activeInHierarchy && !Engine.loading)
					Engine.Enable(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>Calls the method on every script of an active object; Unity logs when none has it.</summary>
		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				received |= Engine.Send(script, methodName);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Here and in FindGameObjectsWithTag, a tag that no object carries gives null or an empty
		/// array for any string, where Unity throws when the tag is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	/// <summary>Positions and angles add up along the parents; rotation does not carry positions round.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Scale takes no part here: a parent's localScale does not stretch its children's
			// offsets, as it does in Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene changes at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}
	}

	/// <summary>The host's side of the stand-in: scene hook, frame driver and a look-up of any object.</summary>
	public static class Engine
	{
		/// <summary>Builds the named scene; set by the host. Objects made in it get their messages after it.</summary>
		public static Action<string> SceneBuilder;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		internal static string pendingLevel;
		static int frameCount;

		/// <summary>Destroys every object, builds the named scene and wakes its active objects.</summary>
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					Deactivate(go);
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			loading = true;
			try
			{
				SceneBuilder(name);
			}
			finally
			{
				loading = false;
			}
			Application.loadedLevelName = name;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					Activate(go);
		}

		/// <summary>One frame of dt seconds: time, pending Starts, Updates, coroutines, then a pending load.</summary>
		public static void Frame(float dt)
		{
			frameCount++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (Behaviour behaviour in behaviours.ToArray())
				if (behaviour.started && behaviour.isActiveAndEnabled)
					Send(behaviour, "Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (!coroutine.stopped && coroutine.frame < frameCount && (coroutine.resumeAt < 0 || Time.time >= coroutine.resumeAt))
					Step(coroutine);
			coroutines.RemoveAll(coroutine => coroutine.stopped);
			if (pendingLevel != null)
				LoadScene(pendingLevel);
		}

		/// <summary>Any object of the scene by name, inactive ones too; an active one first.</summary>
		public static GameObject Lookup(string name)
		{
			return GameObject.Find(name) ?? objects.FirstOrDefault(go => go.name == name);
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				if (!go.activeInHierarchy)
					return;
				if (component is Behaviour)
					Enable((Behaviour)component);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
				if (component is Behaviour)
					Disable((Behaviour)component);
			foreach (Coroutine coroutine in coroutines)
				if (coroutine.owner.gameObject == go)
					coroutine.stopped = true;
			foreach (Transform child in go.transform.children.ToArray())
				Deactivate(child.gameObject);
		}

		internal static void Enable(Behaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.enableCalled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.enableCalled = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Disable(Behaviour behaviour)
		{
			if (!behaviour.enableCalled)
				return;
			behaviour.enableCalled = false;
			Send(behaviour, "OnDisable");
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (methods.TryGetValue(key, out method))
				return method;
			for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[key] = method;
		}

		/// <summary>Calls a message method if the script has one; an exception is logged and play goes on, as in Unity.</summary>
		internal static bool Send(Behaviour behaviour, string name)
		{
			MethodInfo method = Method(behaviour.GetType(), name);
			if (method == null)
				return false;
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + behaviour.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine coroutine in coroutines)
				if (coroutine.owner == owner && coroutine.name == name)
					coroutine.stopped = true;
		}

		static void Step(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					coroutine.stopped = true;
					return;
				}
			}
			catch (Exception e)
			{
				coroutine.stopped = true;
				Debug.Log("Exception in coroutine of " + coroutine.owner.GetType().Name + ": " + e);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			// Anything yielded other than WaitForSeconds, including a Coroutine, resumes on the
			// next frame here; Unity waits for a yielded Coroutine to finish.
			coroutine.resumeAt = wait == null ? -1 : Time.time + wait.seconds;
			coroutine.frame = frameCount;
		}
	}
}
