// Stands in for the Unity engine: colliders, trigger contacts of a character controller by their boxes, and physics queries (nothing is ever hit).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
	}

	/// <summary>
	/// A character controller walking into or out of a trigger collider tells both objects, as
	/// the physics step does; each collider counts as the box around its shape.
	/// </summary>
	static class TriggerContacts
	{
		static HashSet<KeyValuePair<Collider, Collider>> s_touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Step()
		{
			List<Collider> triggers = new List<Collider>();
			List<Collider> bodies = new List<Collider>();
			foreach (GameObject go in PlayerLoop.s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_components)
				{
					Collider col = c as Collider;
					if (col != null && col.enabled && (col.isTrigger || col is CharacterController))
					{
						(col.isTrigger ? triggers : bodies).Add(col);
					}
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider trigger in triggers)
			{
				foreach (Collider body in bodies)
				{
					if (trigger.gameObject != body.gameObject && Overlap(trigger, body))
					{
						touching.Add(new KeyValuePair<Collider, Collider>(trigger, body));
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in touching)
			{
				if (!s_touching.Contains(pair))
				{
					Tell(pair, "OnTriggerEnter");
				}
			}
			// Only enter and exit are ever sent; Unity also sends OnTriggerStay on every physics
			// step while a pair keeps touching.
			foreach (KeyValuePair<Collider, Collider> pair in s_touching)
			{
				if (!touching.Contains(pair) && pair.Key && pair.Value)
				{
					Tell(pair, "OnTriggerExit");
				}
			}
			s_touching = touching;
		}

		static void Tell(KeyValuePair<Collider, Collider> pair, string message)
		{
			pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
			pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 ca, ha, cb, hb;
			Box(a, out ca, out ha);
			Box(b, out cb, out hb);
			return Mathf.Abs(ca.x - cb.x) <= ha.x + hb.x && Mathf.Abs(ca.y - cb.y) <= ha.y + hb.y && Mathf.Abs(ca.z - cb.z) <= ha.z + hb.z;
		}

		static void Box(Collider c, out Vector3 center, out Vector3 half)
		{
			Vector3 scale = c.transform.lossyScale;
			center = c.transform.position;
			half = Vector3.one * 0.5f;
			BoxCollider box = c as BoxCollider;
			SphereCollider sphere = c as SphereCollider;
			CapsuleCollider capsule = c as CapsuleCollider;
			CharacterController controller = c as CharacterController;
			if (box != null)
			{
				// The collider's center is added in world units, neither scaled nor rotated, and
				// the box always stays aligned to the world axes; Unity places the center in the
				// object's local space and follows the object's rotation.
				center += box.center;
				half = box.size * 0.5f;
			}
			else if (sphere != null)
			{
				center += sphere.center;
				half = Vector3.one * sphere.radius;
			}
			else if (capsule != null)
			{
				center += capsule.center;
				// direction is never read, so the capsule's long side always lies along y; Unity
				// lays it along x, y or z according to direction.
				half = new Vector3(capsule.radius, Mathf.Max(capsule.height * 0.5f, capsule.radius), capsule.radius);
			}
			else if (controller != null)
			{
				center += controller.center;
				half = new Vector3(controller.radius, Mathf.Max(controller.height * 0.5f, controller.radius), controller.radius);
			}
			half = new Vector3(half.x * Mathf.Abs(scale.x), half.y * Mathf.Abs(scale.y), half.z * Mathf.Abs(scale.z));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public class Physics
	{
		/// <summary>
		/// No overload ever hits anything: each returns false, and hitInfo is left empty; Unity
		/// tests the ray against the scene's colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, float distance, int layerMask)
		{
			return false;
		}

		public static bool Raycast(Ray ray, float distance)
		{
			return false;
		}
	}

	public struct LayerMask
	{
		static readonly List<string> s_names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", string.Empty, "Water", "UI", string.Empty, string.Empty };

		public static int NameToLayer(string layerName)
		{
			lock (s_names)
			{
				int layer = s_names.IndexOf(layerName);
				// An unknown name is added here as a new layer and its index is returned; Unity
				// returns -1 for a layer name that is not defined.
				if (layer < 0 && !string.IsNullOrEmpty(layerName) && s_names.Count < 32)
				{
					layer = s_names.Count;
					s_names.Add(layerName);
				}
				return layer;
			}
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer >= 0)
				{
					mask |= 1 << layer;
				}
			}
			return mask;
		}
	}

	public class NavMeshAgent : Behaviour
	{
	}

	public class NavMesh
	{
		public static void Triangulate(out Vector3[] vertices, out int[] indices)
		{
			vertices = new Vector3[0];
			indices = new int[0];
		}
	}
}
