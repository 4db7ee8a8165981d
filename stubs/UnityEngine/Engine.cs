// Stand-in for the Unity engine's player loop. Not part of Unity's API: the host (tests, the
// start) calls Engine to build a scene's objects, run frames and reset between runs.
// A frame runs Start for new behaviours, FixedUpdate with the physics step, Update, coroutines,
// OnGUI, then the Destroy calls and the scene load requested during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of one frame at timeScale 1 (also the fixed step).</summary>
		public const float Step = 0.02f;

		/// <summary>Raised after a scene load, with the scene's name: the host builds that scene's
		/// objects here, as the scene file would.</summary>
		public static event Action<string> SceneLoaded;

		public static int frameCount { get; private set; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static int deferDepth;
		internal static bool buildingTemplate;
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;
		static float fixedTime;

		/// <summary>Clears the scene, the saved preferences, input and time: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Remove(g);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			pendingAwake.Clear();
			deferDepth = 0;
			pendingScene = null;
			pendingAsync = null;
			fixedTime = 0;
			frameCount = 0;
			SceneLoaded = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			GUILayout.labels.Clear();
			Cursor.current = null;
		}

		/// <summary>Builds a scene's objects: Awake runs once they all exist, as at a scene load.</summary>
		public static void Build(Action build)
		{
			deferDepth++;
			try { build(); }
			finally { deferDepth--; }
			if (deferDepth == 0) FlushAwake();
		}

		/// <summary>Builds a prefab asset, as an inspector reference would hold it: a template outside the
		/// scene that runs nothing until it is instantiated.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			buildingTemplate = true;
			try { return build(); }
			finally { buildingTemplate = false; }
		}

		/// <summary>Marks the scene loaded, without running a frame (the first scene of a run).</summary>
		public static void LoadScene(string name)
		{
			Application.loadedLevelName = name;
			Build(() => SceneLoaded?.Invoke(name));
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Seconds(float s) { Frames((int)Math.Ceiling(s / Step)); }
		/// <summary>Runs frames until the condition holds; false if it never did within maxFrames.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames = 5000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
			}
			return done();
		}

		public static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !b.isActiveAndEnabled || b.destroyed) continue;
				b.started = true;
				object r = Call(b, "Start", null);
				if (r is IEnumerator e) StartCoroutine(b, e);
			}
			// Every frame lasts exactly Step of scaled time, unlike Unity's variable frame time.
			// At timeScale 1 each frame runs one fixed step. At 0.5 it adds 0.01, so one frame in
			// two runs none. At 2 it adds 0.04, so each frame runs two.
			fixedTime += Step * Time.timeScale;
			while (fixedTime >= Step - 1e-6f)
			{
				fixedTime -= Step;
				Time.deltaTime = Step;
				Each("FixedUpdate");
				foreach (GameObject g in SceneObjects().ToArray())
					if (g.activeInHierarchy) g.GetComponent<Rigidbody2D>()?.Simulate(Step);
			}
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Each("Update");
			RunCoroutines();
			GUILayout.labels.Clear();
			Each("OnGUI");
			foreach (GameObject g in SceneObjects().ToArray())
				if (g.activeInHierarchy)
				{
					foreach (Animator a in g.GetComponents<Animator>()) a.Advance(Time.deltaTime);
					foreach (AudioSource s in g.GetComponents<AudioSource>()) s.Advance(Step);
				}
			Input.EndFrame();
			foreach (var d in destroyQueue.ToArray())
				if (d.at <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			if (pendingAsync != null && pendingAsync.Advance()) pendingAsync = null;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject g in objects.ToArray())
					if (g.tr.parent == null && !g.keepOnLoad && !g.isTemplate) DestroyNow(g);
				coroutines.RemoveAll(c => c.owner.destroyed);
				LoadScene(scene);
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, message, null);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.isTemplate && !g.destroyed);

		internal static void Register(GameObject g) => objects.Add(g);

		/// <summary>Runs Awake for every not yet awoken behaviour of an active object and its children.</summary>
		internal static void Awaken(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Awaken(c);
			foreach (Transform child in g.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour m) || m.awoken || !c.go.activeInHierarchy) return;
			if (deferDepth > 0) { if (!pendingAwake.Contains(c)) pendingAwake.Add(c); return; }
			m.awoken = true;
			Call(m, "Awake", null);
		}

		static void FlushAwake()
		{
			var list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Component c in list) Awaken(c);
		}

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		/// <summary>Calls a script's message method (public or not); an exception is logged, as Unity does,
		/// and the frame goes on.</summary>
		internal static object Call(Component c, string name, object arg)
		{
			Type t = c.GetType();
			if (!methods.TryGetValue((t, name, arg != null), out MethodInfo m))
			{
				for (Type k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1)
						.OrderBy(x => x.GetParameters().Length == (arg != null ? 1 : 0) ? 0 : 1).FirstOrDefault();
				methods[(t, name, arg != null)] = m;
			}
			if (m == null) return null;
			var ps = m.GetParameters();
			try
			{
				if (ps.Length == 0) return m.Invoke(c, null);
				if (arg == null && ps[0].ParameterType.IsValueType) return null;
				if (arg == null || ps[0].ParameterType.IsInstanceOfType(arg)) return m.Invoke(c, new[] { arg });
				return m.Invoke(c, new[] { Convert.ChangeType(arg, ps[0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null)) destroyQueue.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				g.transform.parentTr?.children.Remove(g.transform);
				Remove(g);
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else if (!(obj is Component)) obj.destroyed = true;
		}

		static void Remove(GameObject g)
		{
			objects.Remove(g);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			if (!co.Step()) coroutines.Add(co);
			return co;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (co.Waiting()) continue;
				if (co.Step()) coroutines.Remove(co);
			}
		}

		/// <summary>Instantiate: copies an object tree. Component fields that Unity serialises are
		/// copied, and references into the copied tree point at the copies.</summary>
		internal static Object Clone(Object original)
		{
			GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
			// An object that is neither a GameObject nor a component gets a shallow memberwise
			// copy, sharing its arrays and lists, and its name is not changed; Unity's Instantiate
			// copies serialised data and adds "(Clone)".
			if (src == null) return original is Object o ? (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null) : null;
			var map = new Dictionary<object, object>();
			bool template = buildingTemplate;
			buildingTemplate = false;
			deferDepth++;
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				foreach (var pair in map.ToArray())
					if (pair.Key is Component from && !(from is Transform))
					{
						CopyFields(from, (Component)pair.Value, map);
						if (from is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
					}
				copy.name = src.name + "(Clone)";
			}
			finally { deferDepth--; buildingTemplate = template; }
			if (deferDepth == 0) FlushAwake();
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = g;
			if (src.transform is RectTransform srt)
			{
				var rt = g.AddComponent<RectTransform>();
				rt.sizeDelta = srt.sizeDelta;
			}
			map[src.transform] = g.transform;
			g.transform.localPos = src.transform.localPos;
			g.transform.localRot = src.transform.localRot;
			g.transform.scale = src.transform.scale;
			if (parent != null) { g.transform.parentTr = parent; parent.children.Add(g.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static readonly Assembly stubs = typeof(Engine).Assembly;

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			bool engineType = from.GetType().Assembly == stubs;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialised = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					// Readonly fields are skipped, so a cloned LineRenderer starts with fresh zero
					// positions; Unity's copy keeps the original's points.
					if (f.IsNotSerialized || f.IsInitOnly || !(engineType || serialised)) continue;
					if (CloneValue(f.GetValue(from), map, engineType, out object v)) f.SetValue(to, v);
				}
		}

		static bool CloneValue(object v, Dictionary<object, object> map, bool engineType, out object result)
		{
			result = v;
			// A null field stays null in the copy; Unity's serialiser has no null for a
			// serialisable class, array or list field and gives the copy an empty one.
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
			if (v is Object o) { if (map.TryGetValue(o, out object m)) result = m; return true; }
			if (v is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { CloneValue(a.GetValue(i), map, engineType, out object e); copy.SetValue(e, i); }
				result = copy;
				return true;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) { CloneValue(e, map, engineType, out object c); list.Add(c); }
				result = list;
				return true;
			}
			if (t.IsValueType) return true;
			bool serialisable = t.IsSerializable && !(v is Delegate) && !(t.Namespace ?? "").StartsWith("System");
			if (!serialisable) return engineType;
			object n = Activator.CreateInstance(t, true);
			CopyFields(v, n, map);
			result = n;
			return true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;

		/// <summary>True while the current yield still holds the routine.</summary>
		internal bool Waiting()
		{
			object w = stack.Count > 0 ? stack.Peek().Current : null;
			// Any other yielded value, such as null, holds the routine only until the next frame's
			// coroutine pass after Update. Unity resumes WaitForFixedUpdate after physics and
			// WaitForEndOfFrame after rendering.
			return w is WaitForSeconds s ? Time.time < s.until
				: w is WWW www ? !www.isDone
				: w is AsyncOperation op ? !op.isDone
				: w is Coroutine c && !c.done;
		}

		/// <summary>Runs the routine to its next yield; true when it has ended.</summary>
		internal bool Step()
		{
			while (stack.Count > 0)
			{
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); stack.Clear(); break; }
				if (!more) { stack.Pop(); continue; }
				if (e.Current is WaitForSeconds s) s.until = Time.time + s.seconds;
				if (e.Current is IEnumerator nested) { stack.Push(nested); continue; }
				return false;
			}
			done = true;
			return true;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
