// Stand-in for the Unity engine (UnityEngine): the player's side — Engine (scenes, prefab templates,
// resources, the frame loop, cloning, destruction, invokes and coroutines, input from the host),
// and the static services Application, Resources, Time, Input, Screen, Debug, KeyCode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// The Unity player's side of the stand-in: scenes, prefabs, resources, frame loop, input.
	/// (Not a Unity API; the host and the tests drive the game through it.)
	public static class Engine
	{
		public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");
		public static float Step = 0.02f;
		public static bool QuitRequested;
		/// Exceptions thrown by script callbacks; each is logged and the frame goes on, as in Unity.
		public static readonly List<Exception> Errors = new List<Exception>();

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<GameObject> objects = new List<GameObject>();       // creation order
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>(); // order added
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// No scene loaded yet counts as a build: nothing is sent until the first LoadScene ends.
		static bool holding = true;
		static bool inFrame;
		internal static double time;
		internal static int frameCount;
		static string pendingLevel;
		static AsyncOperation pendingAsync;

		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static bool mouseDown;
		static bool mouseNext;
		internal static Vector3 mousePosition;

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;   // < 0: once
			public bool over;
		}

		public static string SceneName { get; private set; }

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		internal static bool HasScene(string name) { return name != null && scenes.ContainsKey(name); }

		/// Now: the old scene's objects all go (no messages), the builder runs with messages held,
		/// then Awake and OnEnable reach every active object in creation order.
		public static void LoadScene(string name)
		{
			if (!HasScene(name)) throw new ArgumentException("No scene named '" + name + "'");
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.IsTemplate) Kill(go);
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			invokes.Clear();
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			pendingAsync = null;
			Triggers.Clear();
			SceneName = name;
			holding = true;
			try { scenes[name](); }
			finally { holding = false; }
			GameObject[] built = objects.Where(o => !o.destroyed && !o.IsTemplate && o.activeInHierarchy).ToArray();
			foreach (GameObject go in built) SwitchEngineParts(go);
			foreach (GameObject go in built) SendScriptSwitches(go);
		}

		/// A new template root outside any scene; objects parented under it are part of the template.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.templateRoot = true;
			return go;
		}

		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		internal static Object FindResource(string path, Type type)
		{
			return resources.TryGetValue(path, out Object o) && Object.Alive(o) && type.IsInstanceOfType(o) ? o : null;
		}

		public static List<GameObject> Roots()
		{
			return objects.Where(o => !o.destroyed && !o.IsTemplate && o.transform.parent == null).ToList();
		}

		/// OnMouseDown, then OnMouseUp, on the behaviours of an active live object, at once.
		public static void Click(GameObject go)
		{
			if (!Object.Alive(go) || Held(go) || !go.activeInHierarchy) return;
			Messages.SendToObject(go, "OnMouseDown", null, false);
			if (Object.Alive(go) && go.activeInHierarchy) Messages.SendToObject(go, "OnMouseUp", null, false);
		}

		/// Input.GetKeyDown(key) is true during the next frame only.
		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		/// Input.GetMouseButtonDown(0) is true during the next frame; mousePosition = screenPoint.
		public static void Tap(Vector3 screenPoint)
		{
			mouseNext = true;
			mousePosition = screenPoint;
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / Step - 1e-4);
			for (int i = 0; i < n; i++) Frame();
		}

		/// One frame of Step seconds: pending scene switch, Starts, triggers, Updates, invokes and
		/// coroutines, animators; then what was destroyed during the frame goes.
		public static void Frame()
		{
			if (inFrame) throw new InvalidOperationException("Engine.Frame is already running");
			inFrame = true;
			try
			{
				frameCount++;
				time += Step;
				keysDown.Clear();
				keysDown.UnionWith(keysNext);
				keysNext.Clear();
				mouseDown = mouseNext;
				mouseNext = false;

				if (pendingLevel != null)
					LoadScene(pendingLevel);
				else if (pendingAsync != null && pendingAsync.allowSceneActivation)
				{
					AsyncOperation op = pendingAsync;
					LoadScene(op.scene);
					op.done = true;
				}

				RunStarts();
				Triggers.Step(behaviours.OfType<Collider2D>().ToList());
				foreach (MonoBehaviour mb in behaviours.OfType<MonoBehaviour>().ToArray())
					if (mb.started && mb.isOn && !mb.destroyed) Messages.Send(mb, "Update", null, false);
				RunInvokes();
				RunCoroutines();
				foreach (Animator a in behaviours.OfType<Animator>().ToArray())
					if (a.isOn && !a.destroyed) a.Advance(Step);
			}
			finally
			{
				keysDown.Clear();
				mouseDown = false;
				inFrame = false;
				foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
				pendingDestroy.Clear();
				objects.RemoveAll(o => o.destroyed);
				behaviours.RemoveAll(b => b.destroyed);
			}
		}

		// Start once, before the first Update, for each active enabled script; scripts that come
		// alive during this phase start in it too.
		static void RunStarts()
		{
			for (int pass = 0; pass < 20; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in behaviours.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.started || !mb.isOn || mb.destroyed) continue;
					mb.started = true;
					any = true;
					Messages.Send(mb, "Start", null, false);
				}
				if (!any) break;
			}
		}

		internal static void ReportError(Exception ex)
		{
			Errors.Add(ex);
			Debug.LogException(ex);
		}

		// ---- objects and messages ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void RegisterComponent(Component c)
		{
			if (c is Behaviour b) behaviours.Add(b);
		}

		internal static bool Held(GameObject go) { return holding || go.IsTemplate; }

		/// After an activation change of go (SetActive, reparenting): Awake, OnEnable, OnDisable as
		/// due through its hierarchy (engine components first, so scripts find them running), and
		/// coroutines stop on objects that went inactive.
		internal static void Refresh(GameObject go)
		{
			if (go.destroyed || Held(go)) return;
			SwitchEngineTree(go.transform);
			SendScriptsTree(go.transform);
		}

		static void SwitchEngineTree(Transform t)
		{
			SwitchEngineParts(t.gameObject);
			foreach (Transform c in t.children.ToArray()) SwitchEngineTree(c);
		}

		static void SendScriptsTree(Transform t)
		{
			SendScriptSwitches(t.gameObject);
			foreach (Transform c in t.children.ToArray())
				if (c.parent == t) SendScriptsTree(c);
		}

		static void SwitchEngineParts(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (!(c is MonoBehaviour)) RefreshComponent(c);
		}

		static void SendScriptSwitches(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) RefreshComponent(c);
			if (!go.activeInHierarchy)
				foreach (Coroutine co in coroutines)
					if (ReferenceEquals(co.owner.gameObject, go)) co.done = true;
		}

		/// Awake once when first active; OnEnable/OnDisable when "active and enabled" changes.
		internal static void RefreshComponent(Component c)
		{
			GameObject go = c.gameObject;
			if (!(c is Behaviour b) || c.destroyed || go == null || go.destroyed || Held(go)) return;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && !mb.awoken && go.activeInHierarchy)
			{
				mb.awoken = true;
				Messages.Send(mb, "Awake", null, false);
				if (mb.destroyed || go.destroyed) return;
			}
			bool want = go.activeInHierarchy && b.enabled;
			if (want == b.isOn) return;
			b.isOn = want;
			if (mb != null) Messages.Send(mb, want ? "OnEnable" : "OnDisable", null, false);
			else b.EngineSwitched(want);
		}

		internal static Component NewComponent(Type type)
		{
			return (Component)Activator.CreateInstance(type, true);
		}

		// ---- destruction ----

		internal static void Destroy(Object o)
		{
			if (!inFrame) DestroyNow(o);
			else if (!pendingDestroy.Exists(x => ReferenceEquals(x, o))) pendingDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (!Object.Alive(o)) return;
			if (o is GameObject go)
			{
				DisableTree(go.transform);
				go.transform.DetachFromParent();
				Kill(go);
			}
			else if (o is Transform)
				Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
			else if (o is Component c)
			{
				if (c is Behaviour b) SwitchOff(b);
				c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void SwitchOff(Behaviour b)
		{
			if (!b.isOn || b.destroyed) return;
			b.isOn = false;
			if (b is MonoBehaviour mb) Messages.Send(mb, "OnDisable", null, false);
			else b.EngineSwitched(false);
		}

		static void DisableTree(Transform t)
		{
			foreach (Component c in t.gameObject.components.ToArray())
				if (c is Behaviour b) SwitchOff(b);
			foreach (Transform ch in t.children.ToArray()) DisableTree(ch);
		}

		// Marks the whole hierarchy destroyed, without messages.
		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; if (c is Behaviour b) b.isOn = false; }
			foreach (Transform ch in go.transform.children.ToArray()) Kill(ch.gameObject);
		}

		// ---- Instantiate ----

		/// A copy of the whole hierarchy: a new instance of each component (constructed, so private
		/// fields keep their initialisers), public and [SerializeField] fields copied, references
		/// into the copied hierarchy pointed at the copies, arrays and lists copied.
		internal static Object Clone(Object original)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(src.transform, null, map, pairs);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = src.transform.position;
			root.transform.localRotation = src.transform.rotation;
			foreach (var p in pairs) CopyFields(p.Key, p.Value, p.Key.GetType(), typeof(Component), map, 0);
			Refresh(root);
			return map[original];
		}

		static GameObject CloneTree(Transform st, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject s = st.gameObject;
			GameObject d = new GameObject(s.name);
			d.tag = s.tag;
			d.SetActiveRaw(s.activeSelf);
			map[s] = d;
			map[st] = d.transform;
			if (parent != null) d.transform.SetParentRaw(parent);
			d.transform.localPosition = st.localPosition;
			d.transform.localRotation = st.localRotation;
			d.transform.localScale = st.localScale;
			foreach (Component c in s.components)
			{
				if (c is Transform) continue;
				Component n = NewComponent(c.GetType());
				d.AttachComponent(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform ch in st.children) CloneTree(ch, d.transform, map, pairs);
			return d;
		}

		const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static void CopyFields(object src, object dst, Type type, Type stop, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(FieldFlags))
					if (IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
		}

		/// Unity's serializer rule: public or [SerializeField], not static/readonly/[NonSerialized],
		/// of a type it can store.
#pragma warning disable SYSLIB0050 // the serializer flags are what Unity's rule reads
		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
			return SerializableType(f.FieldType, true);
		}

		static bool SerializableType(Type t, bool collectionAllowed)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return collectionAllowed && t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), false);
			if (t.IsGenericType)
				return collectionAllowed && t.GetGenericTypeDefinition() == typeof(List<>) && SerializableType(t.GetGenericArguments()[0], false);
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true; // Vector2, Vector3, Quaternion, Rect
			return (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsAbstract && !t.IsInterface
				&& t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
		}
#pragma warning restore SYSLIB0050

		static object CopyValue(object v, Type t, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return EmptyCollection(t);
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Type et = t.GetElementType();
				Array r = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), et, map, depth), i);
				return r;
			}
			if (v is IList list && t.IsGenericType)
			{
				Type et = t.GetGenericArguments()[0];
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object x in list) r.Add(CopyValue(x, et, map, depth));
				return r;
			}
			if (t.IsValueType || v is string) return v;
			if (depth >= 7) return null;
			object n = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, n, v.GetType(), typeof(object), map, depth + 1);
			return n;
		}

		static object EmptyCollection(Type t)
		{
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			return null;
		}

		/// Serialized List<T> and array fields that are null get an empty instance, as Unity's
		/// serializer gives them.
		internal static void FillEmptyCollections(Component c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(FieldFlags))
					if (IsSerialized(f) && f.GetValue(c) == null)
					{
						object e = EmptyCollection(f.FieldType);
						if (e != null) f.SetValue(c, e);
					}
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float rate)
		{
			if (!Object.Alive(mb)) return;
			invokes.Add(new InvokeEntry { target = mb, method = method, due = time + delay, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.OrderBy(x => x.due).ToArray())
			{
				for (int guard = 0; !e.over && guard < 1000; guard++)
				{
					if (!Object.Alive(e.target)) { e.over = true; break; }
					if (e.due > time + 1e-6) break;
					if (e.rate < 0) e.over = true;
					else e.due += e.rate > 0 ? e.rate : Step;
					if (!Messages.Send(e.target, e.method, null, false))
						Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
				}
			}
			invokes.RemoveAll(x => x.over);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null || !Object.Alive(mb)) return null;
			if (Held(mb.gameObject) || !mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		// Runs the coroutine up to its next yield and notes what it waits for.
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { co.done = true; ReportError(ex); return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y;
				co.resumeFrame = frameCount + 1;
				if (y is WaitForSeconds w) co.resumeTime = time + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			switch (co.wait)
			{
				case WaitForSeconds _: return frameCount >= co.resumeFrame && time >= co.resumeTime - 1e-6;
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.done;
				default: return frameCount >= co.resumeFrame;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!Object.Alive(co.owner) || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- levels ----

		internal static void RequestLevel(string name) { pendingLevel = name; }

		internal static AsyncOperation RequestLevelAsync(string name)
		{
			pendingAsync = new AsyncOperation { scene = name };
			return pendingAsync;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.SceneName; } }

		/// The level switches at the start of the next frame.
		public static void LoadLevel(string name)
		{
			if (!Engine.HasScene(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Engine.RequestLevel(name);
		}

		/// The level switches at the start of a frame once allowSceneActivation is true.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (!Engine.HasScene(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return null; }
			return Engine.RequestLevelAsync(name);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// Registered resources first; text assets from Engine.DataFolder (path.xml, else path.txt);
		/// any sprite, sound or texture is a blank placeholder named after the path.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			Object found = Engine.FindResource(path, type);
			if (found != null) return found;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = Path.Combine(Engine.DataFolder, path.Replace('/', Path.DirectorySeparatorChar));
				foreach (string ext in new[] { ".xml", ".txt" })
					if (File.Exists(file + ext))
						return new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) };
			}
			if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Texture2D))
			{
				if (!placeholders.TryGetValue((path, type), out Object p))
				{
					p = type == typeof(Sprite) ? new Sprite() : type == typeof(AudioClip) ? (Object)new AudioClip(path, 1f) : new Texture2D(1, 1);
					p.name = path;
					placeholders[(path, type)] = p;
				}
				return p;
			}
			return null;
		}
	}

	public static class Time
	{
		/// The host's fixed step.
		public static float deltaTime { get { return Engine.Step; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>The space a Transform.Translate moves in.</summary>
	public enum Space { World = 0, Self = 1 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 800;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// Log lines go to standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}
}
