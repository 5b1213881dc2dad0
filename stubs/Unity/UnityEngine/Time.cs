// Stands in for the Unity engine: Time, advanced by the host one frame at a time (Engine.Frame).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}
}
