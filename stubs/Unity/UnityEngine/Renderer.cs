// Stands in for the Unity engine's rendering: Renderer, SpriteRenderer and Sprite keep their state; nothing
// is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}
}
