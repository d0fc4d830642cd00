// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. Nothing is drawn
// or heard: art is a blank placeholder with a name, animations, particles and sound do nothing.
using System.Linq;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public void Play() { }
		public void Play(string animation) { }
		public void Stop() { }
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Simulate(float t, bool withChildren = true, bool restart = true) { }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public void Play() { }
		public void Stop() { }
	}

	public class SpriteRenderer : Behaviour { }

	public class Collider2D : Behaviour
	{
		/// <summary>
		/// Unity's Collider2D has no size; BoxCollider2D carries one. In this stub the base class
		/// holds it, starting at 1 by 1, and Collider does the same with Vector3.one.
		/// </summary>
		public Vector2 size = new Vector2(1f, 1f);
		public bool isTrigger;
	}

	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint2D[] contacts { get; }
		internal Collision2D(GameObject other, Vector2 point)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint2D { point = point } };
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.activeObjects.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(); }
		}
	}

	public class Sprite : Object { }
	public class Texture2D : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public enum TextAnchor { UpperLeft }

	public struct Ray { }
	public struct RaycastHit { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
