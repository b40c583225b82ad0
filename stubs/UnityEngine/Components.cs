// Stand-in for the Unity engine's built-in components: physics, audio, animation, rendering,
// camera, text and the UI's Text and Slider. Plain state that keeps what is set; the host's frame
// loop moves each Rigidbody by its velocity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public Vector3 centerOfMass { get; set; }
		public float drag { get; set; }
		public float mass { get; set; } = 1;
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		/// <summary>A force over one step changes the velocity by force / mass x step.</summary>
		public void AddForce(Vector3 force) { velocity += force * (Host.Step / mass); }
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float steerAngle { get; set; }

		/// <summary>The wheel rolls with the Rigidbody it hangs from: speed / circumference, per minute.</summary>
		public float rpm
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r) return r.velocity.magnitude / (2 * Mathf.PI * radius) * 60;
				return 0;
			}
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider { get; set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; set; }
		public ContactPoint[] contacts { get; set; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The clip that Play or PlayOneShot played last.</summary>
		public AudioClip lastPlayed { get; private set; }
		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; lastPlayed = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1;
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed { get; set; } = 1;
		internal bool playing;
	}

	/// <summary>A state is made for a name when it is first played or asked for.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		/// <summary>Plays the state and stops the others.</summary>
		public bool Play(string animation)
		{
			foreach (AnimationState s in states.Values) s.playing = false;
			this[animation].playing = true;
			return true;
		}
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.playing; }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	public class Material : Object
	{
		/// <summary>The shader values and texture offsets set, for the host to show.</summary>
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture { get; set; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { floats.TryGetValue(propertyName, out float v); return v; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { offsets.TryGetValue(propertyName, out Vector2 v); return v; }
	}

	public class Renderer : Component
	{
		public Material[] materials { get; set; } = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		/// <summary>The first active camera of the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.Objects)
					if (g.activeInHierarchy && g.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}
		/// <summary>Plain: no projection; the point is handed back as it is.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}

	public class Slider : MonoBehaviour
	{
		public float value { get; set; }
	}
}
