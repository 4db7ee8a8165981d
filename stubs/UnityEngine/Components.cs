// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use.
// No collision detection and no drawing: a Rigidbody2D moves by its velocity and gravity each
// fixed step, an Animator records the state played and its normalised time, an AudioSource
// records what plays, and the host delivers contacts with GameObject.SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public enum CollisionDetectionMode2D { Discrete = 0, Continuous = 1 }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public class Rigidbody2D : Component
	{
		Vector2? moveTo;
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public float gravityScale { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public CollisionDetectionMode2D collisionDetectionMode { get; set; }
		public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }

		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			// There is no mass, so a force changes the velocity as it would on a body of mass 1 in
			// Unity, and it does so at once rather than at the next physics step.
			if (!isKinematic) velocity += mode == ForceMode2D.Impulse ? force : force * Engine.Step;
		}
		public void MovePosition(Vector2 p) { moveTo = p; }

		internal void Simulate(float dt)
		{
			if (moveTo.HasValue) { position = moveTo.Value; moveTo = null; return; }
			if (!isKinematic) velocity += Physics2D.gravity * gravityScale * dt;
			position += velocity * dt;
			if (!freezeRotation && angularVelocity != 0) transform.Rotate(0, 0, angularVelocity * dt, Space.World);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		protected virtual Vector2 Size => new Vector2(1, 1);
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 c = transform.TransformPoint(offset);
				// Rotation is ignored, so a rotated box keeps its unrotated width and height;
				// Unity's bounds grow to enclose the turned shape.
				return new Bounds(c, new Vector3(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		protected override Vector2 Size => size;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		protected override Vector2 Size => new Vector2(radius * 2, radius * 2);
	}

	/// <summary>
	/// Has no points, so its bounds are the base 1 x 1 box around the offset; Unity's bounds follow
	/// the polygon's shape.
	/// </summary>
	public class PolygonCollider2D : Collider2D { }

	public struct ContactPoint2D { }

	/// <summary>A contact the host delivers with SendMessage("OnCollisionEnter2D", ...).</summary>
	public class Collision2D
	{
		public Collision2D(GameObject other, params ContactPoint2D[] contacts)
		{
			gameObject = other;
			this.contacts = contacts;
		}
		public GameObject gameObject { get; }
		public ContactPoint2D[] contacts { get; }
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody { get; set; }
	}
	public class AnchoredJoint2D : Joint2D { }
	public class DistanceJoint2D : AnchoredJoint2D { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale;
				Rect r = sprite.rect;
				// The box is centred on the transform position whatever the sprite's pivot;
				// Unity's bounds are offset by the pivot.
				return new Bounds(transform.position, new Vector3(Math.Abs(r.width / sprite.pixelsPerUnit * s.x), Math.Abs(r.height / sprite.pixelsPerUnit * s.y), 0));
			}
		}
	}

	/// <summary>A mesh drawn with a size the host gives (size, in local units; 1 x 1 by default).</summary>
	public class MeshRenderer : Renderer
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 0);
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public readonly Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Mesh : Object { }
	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		float? fixedAspect;
		public float aspect { get => fixedAspect ?? (float)Screen.width / Screen.height; set => fixedAspect = value; }

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
					foreach (Camera c in g.GetComponents<Camera>())
						if (c.enabled) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		/// <summary>
		/// Matches only the exact name passed to Play; Unity's IsName also accepts a "Layer.State"
		/// path.
		/// </summary>
		public bool IsName(string name) => state == name;
	}

	/// <summary>Records the state played; its normalised time runs at speed, one unit per second.</summary>
	public class Animator : Behaviour
	{
		AnimatorStateInfo current;
		public float speed { get; set; } = 1f;
		/// <summary>The state played last (host view).</summary>
		public string state => current.state;

		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
		/// <summary>
		/// The layer argument is ignored: one state is kept for all layers, and
		/// GetCurrentAnimatorStateInfo returns it for any layer index.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			current.state = stateName;
			current.normalizedTime = normalizedTime;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => current;

		internal void Advance(float dt)
		{
			if (enabled) current.normalizedTime += dt * speed;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>Records what plays; no sound. A clip stops after its length unless it loops.</summary>
	public class AudioSource : Behaviour
	{
		float played;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; played = 0; }
		public void Stop() { isPlaying = false; }

		internal void Advance(float dt)
		{
			if (!isPlaying || loop) return;
			played += dt;
			if (played >= clip.length) isPlaying = false;
		}
	}
}
