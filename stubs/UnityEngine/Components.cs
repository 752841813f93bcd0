// Stand-in for the Unity engine (not Unity's code): the engine components and assets the game's
// scripts touch. There is no renderer or sound device: these keep their values. Physics is kept
// plain: bodies move on at their velocity, and which pins fall is the host's outcome.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
	}

	public class Shader : Object
	{
		public static void WarmupAllShaders() { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] slots = new Material[1];

		public Material sharedMaterial { get { return slots.Length > 0 ? slots[0] : null; } set { slots[0] = value; } }
		/// <summary>A copy: changes show only when the array is assigned back.</summary>
		public Material[] materials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }

		internal override Component CloneComponent()
		{
			Renderer r = (Renderer)base.CloneComponent();
			r.slots = (Material[])slots.Clone();
			return r;
		}
	}

	public class TrailRenderer : Renderer
	{
		public float time = 1f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		public AudioClip lastPlayed;
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
		public void Play() { lastPlayed = clip; }
	}

	public static class RenderSettings
	{
		public static bool fog = true;
	}

	public class ParticleEmitter : Component
	{
		public float minSize = 1f, maxSize = 1f;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
		public float angularVelocity, rndAngularVelocity;
	}

	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public float maxAngularVelocity = 7f;
		public CollisionDetectionMode collisionDetectionMode;

		/// <summary>A force over one physics step; a kinematic body takes none.</summary>
		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
		}

		/// <summary>Spin, capped at maxAngularVelocity; nothing here rolls by it.</summary>
		public void AddTorque(Vector3 torque)
		{
			if (isKinematic) return;
			angularVelocity += torque / mass * Time.fixedDeltaTime;
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); } }
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			foreach (GameObject go in Host.Live()) {
				Collider c = go.GetComponent<Collider>();
				float d;
				if (c && c.enabled && go.activeInHierarchy && c.bounds.IntersectRay(ray, out d) && d <= best) {
					best = d;
					hitInfo.collider = c;
					hitInfo.distance = d;
					hitInfo.point = ray.GetPoint(d);
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public Color backgroundColor = Color.black;

		/// <summary>The enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Live()) {
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled && go.activeInHierarchy && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (position.x / Screen.width * 2f - 1f) * TanHalf * Aspect;
			float y = (position.y / Screen.height * 2f - 1f) * TanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1f) * 0.5f * Screen.width, (l.y / (l.z * TanHalf) + 1f) * 0.5f * Screen.height, l.z);
		}
	}

	public enum iPhoneGeneration { Unknown, iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPad1Gen, iPhone4, iPodTouch4Gen, iPad2Gen, iPhone4S, iPad3Gen, iPhone5 }

	public static class iPhoneSettings
	{
		/// <summary>Unknown on this machine unless the host says otherwise.</summary>
		public static iPhoneGeneration generation { get { return Host.deviceGeneration; } }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
