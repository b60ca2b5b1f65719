// Part of the plain stand-in of the Unity engine (no registry serves Unity): objects, components and
// assets, with the members that the scripts, the example and the frame loop (Host.cs) call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Destroy takes effect at the end of the frame, DestroyImmediate at once.
		public static void Destroy(Object obj) { Host.destroys.Add(obj); }
		public static void DestroyImmediate(Object obj) { Host.Remove(obj); }

		// Clones the original's GameObject into the scene and returns the clone's counterpart of what was
		// passed. Fields that point at the original's own object or components point at the clone's, and a
		// renderer gets a material of its own.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			var counterparts = new Dictionary<Object, Object> { { source, copy }, { source.transform, copy.transform } };
			foreach (Component component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.started = false;
				copy.components.Add(clone);
				counterparts[component] = clone;
			}
			foreach (Component clone in copy.components.Skip(1))
			{
				for (Type type = clone.GetType(); type != typeof(object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(clone) is Object value && counterparts.TryGetValue(value, out Object counterpart))
							field.SetValue(clone, counterpart);
				if (clone is Renderer renderer)
					renderer.material = (Material)renderer.material.MemberwiseClone();
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return counterparts[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		// A new object joins the scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public static GameObject Find(string name) { return Host.objects.Find(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.objects.Find(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		// The stand-in keeps no hierarchy, so an object's only "child" is itself.
		public Component GetComponentInChildren(Type type) { return GetComponent(type); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		// The scripts move and turn in world space only.
		public void Translate(Vector3 translation, Space relativeTo) { position += translation; }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { rotation.eulerAngles += eulerAngles; }
	}

	public class MonoBehaviour : Component
	{
		// Unity's log: kept off the screen, on standard error.
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Texture mainTexture;

		// Only the main texture is kept.
		public void SetTexture(string name, Texture texture)
		{
			if (name == "_MainTex")
				mainTexture = texture;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		// A block of pixels, row by row, y counted from the bottom.
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		// Unity uploads the pixels to the graphics card here; the stand-in has none.
		public void Apply() { }
	}

	// A trigger box of the given size around the object's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}

	// An orthographic camera looking along +z.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Host.objects.Select(g => g.GetComponent(typeof(Camera)) as Camera).FirstOrDefault(c => c && c.tag == "MainCamera"); } }

		// A screen pixel, origin bottom left, into the scene.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 p = transform.position;
			Vector3 origin = new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth, p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}
	}

	public static class Physics
	{
		// The nearest collider of the scene that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Host.objects.SelectMany(g => g.components.OfType<Collider>()))
			{
				Vector3 o = ray.origin - c.transform.position, d = ray.direction;
				float near = 0, far = float.MaxValue;
				if (Slab(o.x, d.x, c.size.x / 2, ref near, ref far) && Slab(o.y, d.y, c.size.y / 2, ref near, ref far) && Slab(o.z, d.z, c.size.z / 2, ref near, ref far) && near < nearest)
				{
					nearest = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float direction, float half, ref float near, ref float far)
		{
			if (direction == 0)
				return Math.Abs(origin) <= half;
			float t1 = (-half - origin) / direction, t2 = (half - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays its clip for the clip's length in game time; with no clip it doesn't play.
	public class AudioSource : Component
	{
		public AudioClip clip;
		float end;

		public bool isPlaying { get { return Host.time < end; } }

		public void Play()
		{
			if (clip)
				end = Host.time + clip.length;
		}
	}

	public class ParticleEmitter : Component
	{
		public float maxEnergy;
		public bool emit = true;
	}

	public class GUISkin : Object
	{
	}
}
