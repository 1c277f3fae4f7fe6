// Stand-in for the Unity engine: Transform, the object tree with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Quaternion rotationLocal = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position, rotation and scale, as `transform.parent = x` does in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform value, bool worldPositionStays = true)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
			}
			if (gameObject.activeInHierarchy != was) Engine.ActiveChanged(gameObject, !was);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Quaternion localRotation
		{
			get { return rotationLocal; }
			set { rotationLocal = value.Normalized(); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? rotationLocal : parentTransform.rotation * rotationLocal; }
			set { rotationLocal = parentTransform == null ? value.Normalized() : (Quaternion.Inverse(parentTransform.rotation) * value.Normalized()).Normalized(); }
		}

		/// <summary>
		/// Only z is filled, as in Quaternion.eulerAngles here, while Unity's transform gives x and
		/// y as well.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + rotationLocal * Vector3.Scale(localScale, p);
			return parentTransform == null ? v : parentTransform.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 v = (parentTransform == null ? w : parentTransform.InverseTransformPoint(w)) - localPosition;
			v = Quaternion.Inverse(rotationLocal) * v;
			return new Vector3(localScale.x == 0 ? 0 : v.x / localScale.x, localScale.y == 0 ? 0 : v.y / localScale.y, localScale.z == 0 ? 0 : v.z / localScale.z);
		}

		public void Rotate(Vector3 eulers) { localRotation = rotationLocal * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
