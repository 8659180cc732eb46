// Stand-in for UnityEngine.Transform (engine not available): position, rotation and scale of a GameObject, kept
// local to the parent; world values are worked out through Matrix4x4/Quaternion. Holds the hierarchy (parent,
// ordered children, Find by "a/b" path, enumeration of children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPos, localRot, localScl);
				return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.localToWorldMatrix.MultiplyPoint3x4(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.localToWorldMatrix.inverse.MultiplyPoint3x4(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			// lossyScale here is the component-wise product of the local scales along the parent
			// chain, with rotation ignored. Unity derives it from the world rotation and scale, so
			// under a rotated parent the two can give different values.
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		// Keeps the world position, rotation and scale, as the engine does.
		public void SetParent(Transform p)
		{
			if (p == parentTransform)
				return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			List<KeyValuePair<GameObject, bool>> before = EngineLoop.CaptureActive(gameObject);
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
			position = pos;
			rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			localScl = new Vector3(ps.x == 0 ? scale.x : scale.x / ps.x, ps.y == 0 ? scale.y : scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
			EngineLoop.ApplyActiveChanges(before);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			// This enumerates a copy of the children taken when the call is made, so reparenting
			// during a foreach does not change what it visits. Unity's enumerator reads the live
			// children by index.
			return children.ToArray().GetEnumerator();
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z), Space.Self);
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Translate(new Vector3(x, y, z), relativeTo);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRot = localRot * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		// axis in local space
		public void Rotate(Vector3 axis, float angle)
		{
			localRot = localRot * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
				rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
	}
}
