// Plain stand-in for the Unity player loop (the engine is not rebuilt): simulated, deterministic
// frames driven by the host, lifecycle messages by reflection, Invoke and coroutines, scene
// builders registered by the host, object cloning and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's handle on the engine: scenes, frames, focus, and a fresh start.</summary>
	public static class Engine
	{
		/// <summary>Seconds of real time one frame stands for.</summary>
		public static float FrameTime = 0.02f;
		/// <summary>Everything logged through Debug, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Called once per fixed step, after FixedUpdate (the physics stand-in hooks here).</summary>
		public static Action PhysicsStep;
		/// <summary>Called on Reset (the stand-ins clear their own state here).</summary>
		public static Action OnReset;

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		// Behaviours as an array and, by method name, those that have it: made again after a change, so a frame makes no garbage.
		static MonoBehaviour[] snapshot;
		static readonly Dictionary<string, MonoBehaviour[]> callers = new Dictionary<string, MonoBehaviour[]>();
		static readonly List<Animation> animations = new List<Animation>();
		/// <summary>Colliders and rigidbodies: a scene without them has no physics step.</summary>
		internal static readonly List<Component> physical = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static readonly List<GameObject> pendingWake = new List<GameObject>();
		static int building;
		static object pendingLoad;
		static AsyncOperation pendingAsync;
		static float fixedAccumulator;
		internal static bool inFixedStep;
		internal static bool quitRequested;

		public static bool QuitRequested { get { return quitRequested; } }

		/// <summary>A fresh start, as a new process has it: no objects, time 0, no input, the given prefs file.</summary>
		public static void Reset(string prefsFile)
		{
			foreach (GameObject go in sceneObjects) go.destroyed = true;
			sceneObjects.Clear(); behaviours.Clear(); snapshot = null; callers.Clear(); animations.Clear(); physical.Clear(); destroyQueue.Clear(); delayedDestroys.Clear();
			invokes.Clear(); coroutines.Clear(); pendingWake.Clear(); Log.Clear();
			building = 0; pendingLoad = null; pendingAsync = null; fixedAccumulator = 0; quitRequested = false;
			Time.Reset(); Input.Reset(); Application.Reset(); Resources.cache.Clear();
			Gizmos.color = Color.white; GUI.Draws.Clear(); Gizmos.Draws.Clear(); GUI.pending.Clear(); Gizmos.pending.Clear();
			PlayerPrefs.Open(prefsFile); Random.seed = 0;
			if (OnReset != null) OnReset();
		}

		public static void RegisterScene(string name, int index, Action build)
		{
			scenes[name] = new KeyValuePair<int, Action>(index, build);
		}

		/// <summary>Loads a scene at once, by name or index; false if no builder has it.</summary>
		public static bool LoadScene(object scene)
		{
			KeyValuePair<string, KeyValuePair<int, Action>> found = scenes.FirstOrDefault(s =>
				scene is int ? s.Value.Key == (int)scene : s.Key == (string)scene);
			if (found.Key == null)
			{
				Debug.LogError("Level '" + scene + "' (or index) couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			foreach (GameObject root in Roots().ToArray())
				if (!root.keepOnLoad) DestroyNow(root);
			Application.loadedLevel = found.Value.Key;
			Application.loadedLevelName = found.Key;
			Build(found.Value.Value);
			return true;
		}

		/// <summary>Runs a builder with Awake and OnEnable held back until it has wired everything.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) WakePending();
		}

		static void WakePending()
		{
			GameObject[] wake = pendingWake.ToArray();
			pendingWake.Clear();
			foreach (GameObject go in wake)
				if (!go.destroyed && (go.transform.parent == null || !wake.Contains(go.transform.parent.gameObject))) Sync(go);
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.BeginFrame(FrameTime);
			RunStarts();
			fixedAccumulator += FrameTime * Time.timeScale;
			while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				inFixedStep = true;
				CallAll("FixedUpdate");
				if (PhysicsStep != null) PhysicsStep();
				inFixedStep = false;
			}
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			foreach (Animation a in animations.ToArray()) if (a.gameObject.activeInHierarchy) a.Tick();
			CallAll("LateUpdate");
			GUI.pending.Clear(); Gizmos.pending.Clear();
			CallAll("OnGUI");
			CallAll("OnDrawGizmos");
			CallAll("OnDrawGizmosSelected");
			GUI.Draws.Clear(); GUI.Draws.AddRange(GUI.pending);
			Gizmos.Draws.Clear(); Gizmos.Draws.AddRange(Gizmos.pending);
			foreach (KeyValuePair<float, Object> d in delayedDestroys.ToArray())
				if (d.Key <= Time.time) { delayedDestroys.Remove(d); destroyQueue.Add(d.Value); }
			Object[] queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queue) DestroyNow(o);
			if (pendingLoad != null) { object l = pendingLoad; pendingLoad = null; LoadScene(l); }
			else if (pendingAsync != null && pendingAsync.framesLeft-- <= 0)
			{
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				// Progress reads 0 in the frames before the load, then goes to 0.9 and to 1 within
				// this same frame, so a reader polling between frames sees 0 jump to 1. Unity's
				// progress rises gradually while the scene loads.
				op.progressValue = 0.9f;
				if (LoadScene(op.scene)) op.progressValue = 1;
				op.done = true;
			}
			PlayerPrefs.Flush();
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		/// <summary>The application gains or loses focus.</summary>
		public static void SetFocus(bool focus) { CallAll("OnApplicationFocus", focus); }

		internal static void RequestLoad(object scene) { pendingLoad = scene; }
		internal static AsyncOperation RequestLoadAsync(object scene)
		{
			pendingAsync = new AsyncOperation { scene = scene, framesLeft = 2 };
			return pendingAsync;
		}

		internal static IEnumerable<GameObject> Roots() { return sceneObjects.Where(g => !g.destroyed && g.transform.parent == null); }

		internal static void Register(GameObject go)
		{
			if (building > 0) pendingWake.Add(go);
			sceneObjects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (c is Animation && !c.gameObject.isAsset) animations.Add((Animation)c);
			if ((c is Collider || c is Rigidbody) && !c.gameObject.isAsset) physical.Add(c);
			if (b == null || c.gameObject.isAsset) return;
			behaviours.Add(b); snapshot = null; callers.Clear();
			if (building == 0) Sync(c.gameObject, false);
			else if (!pendingWake.Contains(c.gameObject)) pendingWake.Add(c.gameObject);
		}

		internal static void EnabledChanged(Behaviour b) { if (building == 0 && !b.gameObject.isAsset) Sync(b.gameObject, false); }
		internal static void ActivationChanged(GameObject go) { if (building == 0 && !go.isAsset) Sync(go); }

		/// <summary>Brings Awake/OnEnable/OnDisable up to date with the objects' active and enabled state.</summary>
		static void Sync(GameObject go, bool children = true)
		{
			if (go.destroyed) return;
			bool active = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
				bool want = go.activeInHierarchy && b.enabled && !b.destroyed;
				if (want && !b.enableSent) { b.enableSent = true; Call(b, "OnEnable"); }
				else if (!want && b.enableSent) { b.enableSent = false; Call(b, "OnDisable"); }
			}
			if (!go.activeInHierarchy) coroutines.RemoveAll(co => co.owner.gameObject == go);
			if (children) foreach (Transform t in go.transform.children.ToArray()) Sync(t.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				sceneObjects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			// Destroying a Transform destroys its whole object here, children included. Unity
			// refuses to destroy a Transform and logs an error saying to destroy the game object
			// instead.
			if (comp is Transform) { DestroyNow(comp.gameObject); return; }
			if (comp != null) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.enableSent) { b.enableSent = false; Call(b, "OnDisable"); }
				if (b.awoken) Call(b, "OnDestroy");
				behaviours.Remove(b); snapshot = null; callers.Clear();
				invokes.RemoveAll(i => i.owner == b);
				coroutines.RemoveAll(co => co.owner == b);
			}
			if (c is Animation) animations.Remove((Animation)c);
			physical.Remove(c);
			c.destroyed = true;
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in snapshot ?? (snapshot = behaviours.ToArray()))
			{
				if (b.started || b.destroyed || !b.enableSent) continue;
				b.started = true;
				object r = Call(b, "Start");
				if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r, "Start");
			}
		}

		static void CallAll(string method, params object[] args)
		{
			MonoBehaviour[] having;
			if (!callers.TryGetValue(method, out having))
				callers[method] = having = (snapshot ?? (snapshot = behaviours.ToArray())).Where(b => FindMethod(b.GetType(), method) != null).ToArray();
			foreach (MonoBehaviour b in having)
				if (b.started && b.enableSent && !b.destroyed) Call(b, method, args);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			(Type, string) key = (type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[key] = m;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			return Invoke(b, m, args.Length > 0 ? args[0] : null);
		}

		internal static object Invoke(MonoBehaviour b, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] a = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				a = new[] { arg == null && pt.IsValueType ? Activator.CreateInstance(pt) : arg };
			}
			try { return m.Invoke(b, a); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		/// <summary>SendMessage to one object: true when some behaviour has the method.</summary>
		internal static bool Deliver(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name);
				if (m == null) continue;
				got = true;
				Invoke(b, m, value);
			}
			return got;
		}

		internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > Time.time + 1e-5f) continue;
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				MethodInfo m = FindMethod(i.owner.GetType(), i.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Invoke(i.owner, m, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, method = method };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co) || co.startFrame == Time.frameCount) continue;
				object w = co.waitFor;
				if (w is WaitForSeconds && Time.time + 1e-5f < ((WaitForSeconds)w).until) continue;
				if (w is Coroutine && !((Coroutine)w).done) continue;
				if (w is AsyncOperation && !((AsyncOperation)w).isDone) continue;
				Step(co);
			}
		}

		static void Step(Coroutine co)
		{
			co.startFrame = Time.frameCount;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			object w = co.routine.Current;
			if (w is WaitForSeconds) ((WaitForSeconds)w).until = Time.time + ((WaitForSeconds)w).seconds;
			if (w is IEnumerator) w = StartCoroutine(co.owner, (IEnumerator)w, null);
			co.waitFor = w;
		}

		/// <summary>Instantiate: copies the hierarchy and points references inside it at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// An object that is not a GameObject, a component or a Material comes back as the same
			// instance, with no copy made. Unity's Instantiate makes a new copy of any Object, a
			// ScriptableObject for instance.
			if (src == null) return original is Material ? new Material((Material)original) : original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			building++;
			try
			{
				copy = CloneTree(src, null, map);
				copy.name = src.name + "(Clone)";
				copy.transform.position = position ?? src.transform.position;
				copy.transform.rotation = rotation ?? src.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Value is Component && !(pair.Value is Transform)) Remap(pair.Value, map);
			}
			finally { building--; }
			if (building == 0) WakePending();
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer; go.activeSelfValue = src.activeSelfValue;
			map[src] = go; map[src.transform] = go.transform;
			if (parent != null) { parent.children.Add(go.transform); SetParentField(go.transform, parent); }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included, so
				// a field Unity would not serialize keeps the original's value. A List or
				// Dictionary stays shared with the original, since Remap copies only arrays.
				// Unity's Instantiate copies only serialized fields: a non-serialized field starts
				// at its initializer value, and each serialized list is a fresh copy.
				Component n = (Component)MemberwiseCloneMethod.Invoke(c, null);
				n.gameObjectValue = go; n.destroyed = false;
				MonoBehaviour b = n as MonoBehaviour;
				if (b != null) { b.awoken = b.started = b.enableSent = false; }
				go.components.Add(n);
				map[c] = n;
				ComponentAdded(n);
			}
			foreach (Transform t in src.transform.children.ToArray()) CloneTree(t.gameObject, go.transform, map);
			return go;
		}

		static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo ParentField = typeof(Transform).GetField("parentValue", BindingFlags.Instance | BindingFlags.NonPublic);
		static void SetParentField(Transform t, Transform parent) { ParentField.SetValue(t, parent); }

		static void Remap(Object component, Dictionary<Object, Object> map)
		{
			for (Type t = component.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(component);
					Object o = v as Object;
					if (o is object && map.ContainsKey(o)) f.SetValue(component, map[o]);
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object e = a.GetValue(i) as Object;
							if (e is object && map.ContainsKey(e)) a.SetValue(map[e], i);
						}
						f.SetValue(component, a);
					}
				}
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object waitFor;
		internal bool done;
		internal int startFrame;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		internal object scene;
		internal int framesLeft;
		internal float progressValue;
		internal bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return progressValue; } }
	}
}
