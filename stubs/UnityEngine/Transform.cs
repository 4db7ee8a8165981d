// Stand-in for the Unity engine (UnityEngine): Transform and RectTransform, with parent,
// children, position, rotation and scale, and Find by name or "a/b" path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 scale = Vector3.one;
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();

		public override Transform transform => this;

		public Transform parent { get => parentTr; set => SetParent(value, true); }
		public Transform root => parentTr == null ? this : parentTr.root;
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, lossy = lossyScale;
			Quaternion rot = rotation;
			parentTr?.children.Remove(this);
			parentTr = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				scale = new Vector3(Div(lossy.x, ps.x), Div(lossy.y, ps.y), Div(lossy.z, ps.z));
			}
			if (p != null && go.active && p.gameObject.activeInHierarchy) Engine.Awaken(go);
		}

		static float Div(float a, float b) => b == 0 ? a : a / b;

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => scale; set => scale = value; }
		public Vector3 lossyScale => parentTr == null ? scale : Vector3.Scale(parentTr.lossyScale, scale);

		public Vector3 position
		{
			get => parentTr == null ? localPos : parentTr.TransformPoint(localPos);
			set => localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTr == null ? localRot : parentTr.rotation * localRot;
			set => localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles, Space.Self);
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
			=> Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

		/// <summary>A child with this name, or the end of a "a/b" path below this transform; inactive
		/// children included.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		/// <summary>Hands this transform's place and children to a RectTransform (AddComponent).</summary>
		internal void ReplaceWith(Transform next)
		{
			next.go = go;
			next.localPos = localPos; next.localRot = localRot; next.scale = scale;
			next.parentTr = parentTr;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = next;
			foreach (Transform c in children) { c.parentTr = next; next.children.Add(c); }
			children.Clear();
			go.components[go.components.IndexOf(this)] = next;
			go.tr = next;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		/// <summary>
		/// This stub has no anchors or pivot, so anchoredPosition is just the x and y of
		/// localPosition. The rect below is always centred on the object, with the size of
		/// sizeDelta. In Unity, both depend on the anchors and the pivot.
		/// </summary>
		public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
			=> cam == null ? worldPoint : cam.WorldToScreenPoint(worldPoint);
	}
}
