// Stands in for the Unity engine: Component (what is attached to a GameObject) and Behaviour (a
// component that can be enabled and disabled).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
			internal set { go = value; }
		}

		public Transform transform { get { return go.transform; } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }

		public AudioSource audio { get { return go.audio; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		/// <summary>Only enabled scripts get Update and OnGUI; switching one off runs its OnDisable.</summary>
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (!value && this is MonoBehaviour mb && !destroyed && go.activeInHierarchy && mb.awoken)
					Engine.Call(mb, "OnDisable", null);
			}
		}
	}
}
