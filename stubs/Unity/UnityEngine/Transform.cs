// Stands in for the Unity engine: Transform (position, rotation and scale, local and in the world, and
// the parent/children hierarchy).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform mParent;
		private readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		/// <summary>Setting the parent keeps the world position, rotation and scale, as in Unity.</summary>
		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent is null && mParent is null || ReferenceEquals(newParent, mParent)) return;
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (!(mParent is null)) mParent.mChildren.Remove(this);
			mParent = newParent;
			if (!(newParent is null)) newParent.mChildren.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = newParent is null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool nowActive = gameObject.activeInHierarchy;
			if (wasActive != nowActive) Engine.ActivationChanged(gameObject, nowActive);
		}

		internal void DetachQuiet()
		{
			if (!(mParent is null)) mParent.mChildren.Remove(this);
			mParent = null;
		}

		private static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public Vector3 position
		{
			get { return mParent is null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent is null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent is null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent is null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			// Multiplies scales axis by axis and ignores rotation, so under a turned, unevenly
			// scaled parent it differs from Unity, whose lossyScale comes from the world matrix.
			get { return mParent is null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return mParent is null ? local : mParent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = (mParent is null ? p : mParent.InverseTransformPoint(p)) - localPosition;
			q = Quaternion.Inverse(localRotation) * q;
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		/// <summary>Turns around the object's own axes.</summary>
		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		public Transform root
		{
			get { return mParent is null ? this : mParent.root; }
		}
	}
}
