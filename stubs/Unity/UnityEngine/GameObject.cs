// Stands in for the Unity engine: GameObject (components, children through its Transform, active state,
// tags, SendMessage and Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool mActive = true;
		private Transform mTransform;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.gameObject = this;
			components.Add(mTransform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get { return mActive && !destroyed && (mTransform.parent is null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Activating runs Awake (first time); deactivating runs OnDisable and stops coroutines.</summary>
		public void SetActive(bool value)
		{
			if (value == mActive) return;
			bool was = activeInHierarchy;
			mActive = value;
			bool now = activeInHierarchy;
			if (was != now) Engine.ActivationChanged(this, now);
		}

		internal void SetActiveQuiet(bool value)
		{
			mActive = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		/// <summary>The first on this object or, depth first, on an active child.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			for (int i = 0; i < mTransform.childCount && found == null; i++)
				found = mTransform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>On an active object the new script's Awake runs at once.</summary>
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) Engine.Wake(mb);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>Calls the method on every script of this object (not on an inactive object).</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed) received |= Engine.Call(mb, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>The first active object with that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}
}
