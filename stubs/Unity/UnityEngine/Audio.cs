// Stands in for the Unity engine's audio: AudioSource, AudioClip and AudioListener keep their state only;
// no sound is played.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds; a clip counts as playing this long.</summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;
		private bool mPlaying;
		private float mStarted;

		public bool isPlaying
		{
			get { return mPlaying && clip != null && (loop || Time.time - mStarted < clip.length); }
		}

		public void Play()
		{
			mPlaying = true;
			mStarted = Time.time;
		}

		public void Stop()
		{
			mPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
