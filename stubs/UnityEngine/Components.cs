// Stand-in for the Unity engine's components and assets: plain state, no renderer, physics solver
// or audio output. Texture2D holds real pixels; sounds played are reported through Debug.Log.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		string current;

		public float speed { get; set; } = 1f;
		/// <summary>The state the animator starts in, and goes back to when its object is activated again.</summary>
		public string defaultState { get; set; } = string.Empty;
		public string state { get { return current ?? defaultState; } }

		public void Play (string stateName)
		{
			current = stateName;
		}

		internal void Restart ()
		{
			current = null;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool useGravity { get; set; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first live camera; a scene without one gets one.</summary>
		public static Camera main {
			get {
				return Engine.Objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null)
					?? new GameObject ("Main Camera").AddComponent<Camera> ();
			}
		}

		public RenderTexture targetTexture { get; set; }

		public void Render ()
		{
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return position;
		}
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			if (!mute)
				Debug.Log ("sound: " + clip.name + (loop ? " (loop)" : string.Empty));
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			if (!mute)
				Debug.Log ("sound: " + clip.name);
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D (int width, int height, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipChain = false)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>A read outside the texture clamps to the edge.</summary>
		public Color GetPixel (int x, int y)
		{
			return pixels [Math.Clamp (y, 0, height - 1) * width + Math.Clamp (x, 0, width - 1)];
		}

		/// <summary>A write outside the texture is ignored.</summary>
		public void SetPixel (int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels [y * width + x] = color;
		}

		public Color[] GetPixels ()
		{
			return (Color[])pixels.Clone ();
		}

		public void SetPixels (Color[] colors)
		{
			pixels = (Color[])colors.Clone ();
		}

		public void Apply ()
		{
		}

		/// <summary>Reads the active render texture, which the stand-in keeps blank.</summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
			Array.Fill (pixels, Color.clear);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		RenderTexture (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public static RenderTexture GetTemporary (int width, int height)
		{
			return new RenderTexture (width, height);
		}

		public static void ReleaseTemporary (RenderTexture temp)
		{
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public static class RectTransformUtility
	{
		/// <summary>The screen point less the rect's position.</summary>
		public static bool ScreenPointToLocalPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}
}
