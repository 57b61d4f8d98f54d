// Stand-in for the game engine (UnityEngine): the object tree, components, the frame loop with
// Awake/Start/Update/FixedUpdate, Invoke timers, coroutines, scaled time, SendMessage and
// Instantiate. It draws nothing; the start (example/) builds the scenes and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj)
		{
			// The object leaves the tree at once here, and no OnDestroy or OnDisable is called.
			// Unity defers the destruction to the end of the current frame's update loop.
			GameObject go = obj as GameObject;
			if (go != null) go.DestroyTree();
			else if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>Clones the object's tree with its components and field values; references
		/// inside the tree point at the clones.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = CloneTree(source, null, map);
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			clone.name = source.name + "(Clone)";
			if (clone.activeInHierarchy) Engine.Awaken(clone);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			go.SetActiveQuiet(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = go.AddComponentQuiet(c.GetType());
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.DeclaringType.Namespace != "UnityEngine" || t == typeof(Behaviour) || f.IsPublic)
						f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (!(value is string) && map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(MapValue(item, map));
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal void SetActiveQuiet(bool value) { active = value; }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool wasActive = activeInHierarchy;
			active = value;
			// Activation runs only Awake here. Unity also calls OnEnable on activation and
			// OnDisable on deactivation, which this stub never calls.
			if (!wasActive && activeInHierarchy) Engine.Awaken(this);
			if (wasActive && !activeInHierarchy) Engine.Deactivated(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = AddComponentQuiet(type);
			if (activeInHierarchy) Engine.Awaken(this);
			return c;
		}

		internal Component AddComponentQuiet(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method of that name, whatever its access, on each component.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component takes is dropped silently here. With Unity's default
			// RequireReceiver option, it logs an error.
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		internal void DestroyTree()
		{
			Engine.Deactivated(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
			transform.parent = null;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so setting it calls nothing. Unity's enabled property calls
		/// OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal bool endOfFrame, done;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.routine == routine).ToArray()) Engine.Stop(c);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this).ToArray()) Engine.Stop(c);
		}

		public static void print(object message) { Engine.Print(message.ToString()); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		/// <summary>Setting the parent keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		/// <summary>World position (rotation left out: the scripts place by position and scale).</summary>
		public Vector3 position
		{
			get
			{
				if (parentTransform == null) return localPosition;
				Vector3 s = parentTransform.lossyScale;
				Vector3 p = parentTransform.position;
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 p = parentTransform.position;
				localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		/// <summary>
		/// Only direct children, matched by exact name, are searched here. Unity's Find also takes
		/// a slash-separated path to a deeper child.
		/// </summary>
		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	/// <summary>The host's part: the living objects, the frame loop and the registered scenes.</summary>
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static int levelToLoad = -1;
		static bool loading;
		static float fixedTime;
		public const float FrameTime = 1f / 60f, FixedStep = 0.02f;

		/// <summary>Runs each frame after the scripts' Update, for the libraries' stand-ins.</summary>
		public static event Action OnFrame;
		/// <summary>Raised by Reset, so the libraries' stand-ins drop their state.</summary>
		public static event Action OnReset;
		/// <summary>Where printed lines go.</summary>
		public static Action<string> Output = Console.WriteLine;

		public static void Print(string line) { Output(line); }

		/// <summary>The living objects, in the order they were made.</summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		public static void Reset()
		{
			objects.Clear(); invokes.Clear(); coroutines.Clear(); levels.Clear();
			levelToLoad = -1; fixedTime = 0;
			Time.Reset(); Input.Release(); Application.Reset();
			if (OnReset != null) OnReset();
		}

		public static void RegisterLevel(int index, Action build) { levels[index] = build; }

		/// <summary>Builds a registered scene: its fields are all set before any Awake runs.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.DestroyTree();
			loading = true;
			levels[index]();
			loading = false;
			Print("scene " + index + " loaded");
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && go.activeInHierarchy) Awaken(go);
		}

		internal static void RequestLevel(int index) { levelToLoad = index; }

		internal static void Awaken(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.gameObject == go || IsUnder(c.owner.transform, go.transform)) Stop(c);
		}

		static bool IsUnder(Transform t, Transform root)
		{
			for (Transform p = t.parent; p != null; p = p.parent) if (p == root) return true;
			return false;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static object Call(object target, string method, object arg)
		{
			int count = arg == null ? 0 : 1;
			MethodInfo m;
			if (!methods.TryGetValue((target.GetType(), method, count), out m))
			{
				for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
				methods[(target.GetType(), method, count)] = m;
			}
			if (m == null) return null;
			// An exception from the called method is rethrown with its own stack, so it stops the
			// frame. Unity logs such an exception and goes on with the other scripts.
			try { return m.Invoke(target, arg == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext()) { Stop(c); return; }
			object y = c.routine.Current;
			c.endOfFrame = y is WaitForEndOfFrame;
			// Any other yielded value, a Coroutine included, resumes the routine on the next frame
			// here. Unity waits for a yielded Coroutine to finish first.
			c.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0;
			c.frame = Time.frameCount;
		}

		internal static void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.ToArray().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled).ToArray();
		}

		/// <summary>One frame of 1/60 s of real time, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			// Each frame advances a fixed 1/60 s of real time. Unity's unscaled delta time follows
			// the real time that passed between frames.
			Time.Advance(FrameTime);
			foreach (MonoBehaviour b in Running())
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator routine) b.StartCoroutine(routine);
				}
			for (fixedTime += Time.deltaTime; fixedTime >= FixedStep; fixedTime -= FixedStep)
			{
				foreach (MonoBehaviour b in Running()) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "FixedUpdate", null);
				foreach (GameObject go in objects.ToArray())
				{
					Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
					if (body != null) body.Simulate(FixedStep);
				}
			}
			foreach (MonoBehaviour b in Running()) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);
			foreach (Invocation i in invokes.OrderBy(i => i.due).ToArray())
			{
				if (i.due > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
				Call(i.owner, i.method, null);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && !c.endOfFrame && c.frame < Time.frameCount && c.resumeAt <= Time.time) Step(c);
			if (OnFrame != null) OnFrame();
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && c.endOfFrame) Step(c);
			Input.EndFrame();
			if (levelToLoad >= 0) { int level = levelToLoad; levelToLoad = -1; LoadLevel(level); }
		}
	}
}
