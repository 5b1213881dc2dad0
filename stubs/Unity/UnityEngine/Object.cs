// Stands in for the Unity engine: the base Object (names, Instantiate, Destroy, DontDestroyOnLoad and
// the comparison with null that a destroyed object passes, as in Unity).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string mName = "";
		internal bool destroyed;
		internal bool dontDestroyOnLoad;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other) || (other is null && destroyed);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		/// <summary>Destroyed at the end of the frame: OnDestroy, then removed.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is null) return;
			Engine.QueueDestroy(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!(go is null)) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		// Instantiate: clones the object with its children and components; fields that point at objects
		// or components inside the original point into the clone.
		private static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			copy.transform.localScale = src.transform.localScale;
			foreach (var pair in map)
			{
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			copy.SetActive(src.activeSelf);
			return map[original];
		}

		private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(src.name);
			copy.SetActiveQuiet(false);
			copy.tag = src.tag;
			map[src] = copy;
			map[src.transform] = copy.transform;
			copy.transform.localPosition = src.transform.localPosition;
			copy.transform.localRotation = src.transform.localRotation;
			copy.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				map[c] = copy.AddComponent(c.GetType());
			}
			for (int i = 0; i < src.transform.childCount; i++)
			{
				GameObject child = CloneTree(src.transform.GetChild(i).gameObject, map);
				child.transform.SetParent(copy.transform, false);
				child.SetActiveQuiet(src.transform.GetChild(i).gameObject.activeSelf);
			}
			return copy;
		}

		// Like Unity's serialisation: the components of this library (engine, NGUI) keep all their fields,
		// the game's scripts their public ones; arrays and lists are copied.
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// A game script's private [SerializeField] fields are not copied, but its
					// public [NonSerialized] ones are; Unity's Instantiate does the reverse for
					// both.
					if (!engineType && !f.IsPublic) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other value, such as a dictionary or an instance of a plain class, is shared
			// with the original; Unity gives the clone new instances of serialisable classes and
			// does not copy dictionaries.
			return value;
		}
	}
}
