// Stands in for Unity (UnityEngine), which can't be had here: the objects and components that the game's scripts call, and no more.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);

		/// <summary>
		/// Only GameObjects can be cloned here, while Unity also accepts a component and clones its
		/// object.
		/// </summary>
		public static Object Instantiate(Object original) => Clone((GameObject)original, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = Clone((GameObject)original, null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		// Copies the object and its children; components keep their public fields only, as Unity serializes them.
		static GameObject Clone(GameObject o, Transform parent)
		{
			GameObject g = new GameObject(parent == null ? o.name + "(Clone)" : o.name) { tag = o.tag, active = o.active };
			g.transform.parent = parent;
			g.transform.position = o.transform.position;
			g.transform.rotation = o.transform.rotation;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components.Skip(1))
			{
				Component copy = g.AddComponent(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(copy, f.GetValue(c));
			}
			foreach (Transform child in o.transform.children.ToArray())
				Clone(child.gameObject, g.transform);
			return g;
		}

		/// <summary>
		/// Destroys at once; Unity waits until the end of the current frame's update.
		/// </summary>
		public static void Destroy(Object o) => DestroyImmediate(o);

		public static void DestroyImmediate(Object o)
		{
			if (o is GameObject g && !g.destroyed)
			{
				foreach (Transform child in g.transform.children)
					DestroyImmediate(child.gameObject);
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				Host.objects.Remove(g);
			}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		internal bool live => active && !destroyed && (transform.parent == null || transform.parent.gameObject.live);
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();
		public bool CompareTag(string tag) => this.tag == tag;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// These lookups also find inactive objects, whereas Unity's Find and tag searches return
		/// only active ones.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.Find(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	}

	// Positions are in the world; moving a parent carries its children along.
	public class Transform : Component
	{
		Vector3 at;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation is not passed on to children and does not turn their positions, unlike Unity's
		/// transform hierarchy.
		/// </summary>
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => at;
			set
			{
				foreach (Transform child in children)
					child.position += value - at;
				at = value;
			}
		}

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Transform FindChild(string name) => children.Find(c => c.name == name);
		public void Rotate(Vector3 axis, float angle) => Rotate(axis * angle);
		public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - at;
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	// A box of the given size around its object, for triggers and rays.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class CharacterController : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
	}

	public enum WrapMode { Default, Once, Loop }

	// Legacy animation: clips by name with their lengths in seconds.
	public class Animation : Component
	{
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		public WrapMode wrapMode;
		string clip;
		float time;

		public bool IsPlaying(string name) => name != null && clip == name && (wrapMode != WrapMode.Once || time < clips.GetValueOrDefault(name));
		/// <summary>
		/// Switches clips at once with no blending, unlike Unity's crossfade.
		/// </summary>
		public void CrossFade(string name) => Play(name);
		internal void Advance() => time += Time.deltaTime;

		public void Play(string name)
		{
			if (!IsPlaying(name))
			{
				clip = name;
				time = 0;
			}
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play neither restarts a clip that is already playing nor ever stops by itself, whereas
		/// Unity restarts it and ends a clip that does not loop.
		/// </summary>
		public void Play() => isPlaying |= clip != null;
		public void Stop() => isPlaying = false;
	}

	public class GUIText : Component
	{
		public string text;
		public Font font;
		public Material material;
		public Vector2 pixelOffset;
	}

	// Blank placeholders for the art.
	public class Font : Object { }
	public class Material : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class GUIStyle { }
	public class GUISkin { }
}
