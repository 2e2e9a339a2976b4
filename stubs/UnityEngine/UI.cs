// Stand-in for Unity's UI and media components. Nothing is drawn: a Text keeps its text, an Image its sprite,
// a sound that plays prints its object's name.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		const float lineHeight = 50f;

		public string text = "";

		public float preferredHeight {
			get { return text.Split ('\n').Length * lineHeight; }
		}
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;

		// the Image that the button draws with, on its own object
		public Image image {
			get { return GetComponent<Image> (); }
		}
	}
}

namespace UnityEngine
{
	public class Sprite : Object
	{
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}

	// a picture's pixels are not kept: nothing is rendered here
	public class Texture2D : Object
	{
		public Texture2D (int width, int height, TextureFormat format, bool mipChain)
		{
		}

		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public void Apply ()
		{
		}
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
		}

		public void Stop ()
		{
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			Console.WriteLine ("sound: " + name);
			isPlaying = true;
		}

		public void Stop ()
		{
			if (isPlaying) {
				Console.WriteLine ("sound stops: " + name);
			}
			isPlaying = false;
		}
	}
}
