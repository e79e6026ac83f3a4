// Stand-in for the Unity engine (UnityEngine): Behaviour and MonoBehaviour (enabled, the message
// lifecycle found by reflection, Invoke/InvokeRepeating, coroutines and their yield instructions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		/// Whether OnEnable was the last of OnEnable/OnDisable to be sent (active and enabled).
		[NonSerialized] internal bool isOn;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.RefreshComponent(this);
			}
		}

		/// Engine components hear of their own enabling here (no script messages).
		internal virtual void EngineSwitched(bool on) { }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		/// Calls the method after time seconds of game time; it also fires on an inactive object.
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		/// Starts the parameterless method of that name as a coroutine.
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, false);
			if (m == null || m.GetParameters().Length != 0 || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class YieldInstruction { }

	/// Resumes the coroutine once that much game time has passed.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;          // what the coroutine waits for
		internal int resumeFrame;      // for null / unknown yields
		internal double resumeTime;    // for WaitForSeconds
		internal bool done;
	}

	/// A level loading in the background (Application.LoadLevelAsync); the scene switches at the
	/// start of a frame once allowSceneActivation is true, and then isDone turns true.
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal bool done;
		public bool allowSceneActivation = true;
		public int priority;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0.9f; } }
	}

	/// Finds and calls script methods by name, as Unity's messages do (private ones too, also in
	/// base classes of the script).
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// A method with one parameter is taken when withArg (else one with none), and the other way round.
		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			var key = (type, name, withArg);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo none = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && none == null) none = m;
					if (n == 1 && one == null) one = m;
				}
				if (none != null || one != null) break;
			}
			found = withArg ? (one ?? none) : (none ?? one);
			cache[key] = found;
			return found;
		}

		/// Calls the message on one script. Exceptions are logged, as Unity does, and the frame goes on.
		internal static bool Send(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(mb.GetType(), name, withArg);
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				if (arg != null && !pt.IsInstanceOfType(arg)) return false;
				args = new object[] { arg };
			}
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator e && Object.Alive(mb)) Engine.StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex)
			{
				Engine.ReportError(ex.InnerException ?? ex);
			}
			return true;
		}

		internal static bool SendToObject(GameObject go, string name, object arg, bool withArg)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && ReferenceEquals(mb.gameObject, go))
					any |= Send(mb, name, arg, withArg);
			return any;
		}
	}
}
