// Plain stand-in for Unity's audio, animation, rendering and particle components: state only
// (playing, speed, time, material), nothing is heard or drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public int PlayCount { get; private set; }
		public void Play() { isPlaying = true; PlayCount++; }
		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object { public float length = 1; public WrapMode wrapMode; public AnimationEvent[] events = new AnimationEvent[0]; }
	/// <summary>A clip's event, as the animation window sets it: a message to the object at a time of the clip.</summary>
	public class AnimationEvent { public float time; public string functionName; }

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 1; } }
	}

	/// <summary>Clips by name; playing advances the state's time and a non-looping clip stops at its end.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return State(name); } }
		AnimationState State(string name)
		{
			AnimationState s = states.FirstOrDefault(x => x.name == name);
			if (s == null)
			{
				AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
				states.Add(s = new AnimationState { name = name, clip = c, wrapMode = wrapMode });
			}
			return s;
		}
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			foreach (AnimationState o in states) o.enabled = false;
			AnimationState s = State(name);
			s.enabled = true;
			if (s.speed >= 0 && s.time >= s.length) s.time = 0;
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = State(name); s.enabled = false; s.time = 0; }

		bool started;
		/// <summary>Once a frame (the engine calls it after coroutines): plays the default clip at first if set to, advances playing states and sends the events passed.</summary>
		internal void Tick()
		{
			if (!enabled) return;
			if (!started) { started = true; if (playAutomatically) Play(); }
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float from = s.time;
				s.time += Time.deltaTime * s.speed;
				foreach (AnimationEvent e in s.clip.events)
					if (e.time > from && e.time <= s.time) gameObject.SendMessage(e.functionName);
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : s.clip.wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong) continue;
				if (s.time >= s.length && s.speed >= 0) { s.time = w == WrapMode.ClampForever ? s.length : 0; if (w != WrapMode.ClampForever) s.enabled = false; }
				else if (s.time <= 0 && s.speed < 0) { s.time = 0; s.enabled = false; }
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;
		/// <summary>Unity's material: the renderer's own copy of the shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (sharedMaterial != null && instance != sharedMaterial) instance = sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
				return sharedMaterial;
			}
			set { sharedMaterial = instance = value; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh sharedMesh; public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } } }

	public class ParticleSystem : Component { }

	public class InteractiveCloth : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
		/// <summary>Unity 4's old name for Camera.main.</summary>
		public static Camera mainCamera { get { return main; } }
	}
}
