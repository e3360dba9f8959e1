// Stand-in for the Unity engine, not the engine itself: the members that src/ calls, and the few that
// the host's side (the start and the tests) needs to build a scene and feed input. Objects, space,
// taps, input, time, sound and scenes work plainly, so that every part of the script computes its result.
using System;
using System.Collections.Generic;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each component of the object, the way the
		/// engine calls Start, Update and OnCollisionEnter.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in gameObject.components) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, value == null ? null : new object[] { value });
				}
			}
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManagement.SceneManager.GetActiveScene().objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Position and rotation of an object. There is no parenting, so localPosition is the position.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		public Vector3 localPosition {
			get { return position; }
			set { position = value; }
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			Numerics.Vector3 moved = Numerics.Vector3.Transform(translation.ToNumerics(), rotation.value);
			position = new Vector3(position.x + moved.X, position.y + moved.Y, position.z + moved.Z);
		}

		/// <summary>Turns by Euler angles about the object's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			rotation.value = rotation.value * Quaternion.Euler(eulers.x, eulers.y, eulers.z).value;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		internal Numerics.Vector3 ToNumerics()
		{
			return new Numerics.Vector3(x, y, z);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		internal Numerics.Quaternion value;

		public float x { get { return value.X; } }
		public float y { get { return value.Y; } }
		public float z { get { return value.Z; } }
		public float w { get { return value.W; } }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = MathF.PI / 180f;
			return new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians) };
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest active object with a BoxCollider that the ray passes through.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (GameObject obj in SceneManagement.SceneManager.GetActiveScene().objects) {
				BoxCollider box = obj.GetComponent<BoxCollider>();
				if (box == null || !obj.activeSelf) {
					continue;
				}
				Numerics.Vector3 half = box.size.ToNumerics() / 2;
				Numerics.Vector3 middle = obj.transform.position.ToNumerics() + box.center.ToNumerics();
				Numerics.Vector3 inverse = Numerics.Vector3.One / ray.direction.ToNumerics();
				Numerics.Vector3 low = (middle - half - ray.origin.ToNumerics()) * inverse;
				Numerics.Vector3 high = (middle + half - ray.origin.ToNumerics()) * inverse;
				Numerics.Vector3 near = Numerics.Vector3.Min(low, high);
				Numerics.Vector3 far = Numerics.Vector3.Max(low, high);
				float enter = Math.Max(0, Math.Max(near.X, Math.Max(near.Y, near.Z)));
				float exit = Math.Min(far.X, Math.Min(far.Y, far.Z));
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.transform = obj.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>A ray from the screen point straight into the scene, one world unit a pixel.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray { origin = new Vector3(pos.x, pos.y, transform.position.z), direction = new Vector3(0, 0, 1) };
		}
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>Draws between the bounds, both included.</summary>
		public static float Range(float minInclusive, float maxInclusive)
		{
			const int steps = 1 << 24;
			return minInclusive + (maxInclusive - minInclusive) * generator.Next(steps + 1) / steps;
		}
	}

	public enum TouchPhase
	{
		Began,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>Set by the host for each frame: the touches and the keys held.</summary>
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>A frame lasts a 60th of a second; the host moves time on by it each frame.</summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime { get { return 1f / 60f; } }
	}

	/// <summary>A played sound lasts one second of Time.time, then stops by itself.</summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public float volume = 1f;
		float playedAt = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time < playedAt + 1f; } }

		public void Play()
		{
			playedAt = Time.time;
		}
	}

	/// <summary>Plays until stopped.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>A played animation lasts one second of Time.time, then stops by itself.</summary>
	public class Animation : Behaviour
	{
		string clip;
		float playedAt = float.NegativeInfinity;

		public void Play(string animation)
		{
			clip = animation;
			playedAt = Time.time;
		}

		public bool IsPlaying(string name)
		{
			return clip == name && Time.time < playedAt + 1f;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public class Scene
	{
		public string name { get; internal set; }
		internal readonly List<GameObject> objects = new List<GameObject>();
	}

	/// <summary>A loaded scene starts with no objects of the one before.</summary>
	public static class SceneManager
	{
		static Scene active = new Scene { name = "" };

		public static void LoadScene(string sceneName)
		{
			active = new Scene { name = sceneName };
		}

		public static Scene GetActiveScene()
		{
			return active;
		}
	}
}
