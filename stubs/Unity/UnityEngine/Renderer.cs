// Stands in for the Unity engine's rendering: Renderer and SpriteRenderer keep their state; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}
}
