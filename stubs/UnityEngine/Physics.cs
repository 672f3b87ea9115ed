// Stand-in for Unity's maths, camera and physics queries: an orthographic camera whose screen
// x, y are world x, y, and raycasts against the box colliders of active objects.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		/// <summary>
		/// Any index but 0 or 1 gives z here; Unity throws for indexes outside 0 to 2.
		/// </summary>
		public float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This takes the first active camera and ignores the tag; Unity takes the one tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// Screen x and y pass through as world x and y; Unity maps pixels through the view.
			return new Vector3(position.x, position.y, transform.position.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		public static bool Raycast(Ray ray, float maxDistance)
		{
			return Raycast(ray, out RaycastHit hitInfo, maxDistance);
		}

		/// <summary>
		/// The nearest box on the ray within maxDistance. A box whose inside holds the origin is
		/// skipped; an origin on a face, within float rounding, counts as outside.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			foreach (BoxCollider box in Engine.objects.Where(o => o.activeInHierarchy && (1 << o.layer & layerMask) != 0).SelectMany(o => o.components).OfType<BoxCollider>().Where(b => b.enabled))
			{
				Vector3 centre = box.transform.position;
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = ray.origin[axis] - centre[axis], d = ray.direction[axis], half = box.size[axis] / 2;
					inside &= Math.Abs(o) < half - 0.001f;
					if (d == 0)
					{
						if (Math.Abs(o) > half)
							far = -1;
						continue;
					}
					float t1 = (-half - o) / d, t2 = (half - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far)
					continue;
				maxDistance = near;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, collider = box };
			}
			return hitInfo.collider != null;
		}
	}
}
