// Stand-in of the Unity engine, not Unity: textures, sprites, sound and animation. There is no
// screen or sound device here: sound and animation print one line for each Play.
using System;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool loop, playOnAwake;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("audio: play " + gameObject.name);
		}

		public void Pause()
		{
			isPlaying = false;
			Console.WriteLine("audio: pause " + gameObject.name);
		}

		internal override void Created()
		{
			if (playOnAwake)
				Play();
		}
	}

	public class Animator : Behaviour
	{
		public void Play(int stateNameHash)
		{
			Console.WriteLine("anim: " + gameObject.name);
		}
	}
}
