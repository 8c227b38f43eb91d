// A plain stand-in for the Unity engine's renderer, lights, particles, audio and UI: there are no pixels
// and no sound; each keeps its state for the example's screen print.
namespace UnityEngine
{
	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Light : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public int plays;

		public void Play() => plays++;
	}

	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play() => plays++;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;

		public void SetNativeSize()
		{
		}
	}
}
