// Stands in for the Unity engine's audio: AudioSource, AudioClip and AudioListener keep their state only;
// no sound is played.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
