// Stand-in for the Unity engine's value types, enums and maths helpers.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Value structs, a few enums and float helpers shaped like Unity's, computed with System.Math
	/// and cast back to float.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0f)
		{
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * t;
		}

		public override string ToString ()
		{
			// Unity rounds each component to a fixed number of decimals; this prints full floats.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// Holds no components in this stub, unlike Unity's Quaternion, which has x, y, z and w.
	/// </summary>
	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color clear { get { return new Color (0f, 0f, 0f, 0f); } }
		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }

		public override string ToString ()
		{
			// Trims trailing zeros with 0.###, so white prints RGBA(1, 1, 1, 1), whereas Unity
			// prints a fixed three decimals.
			return "RGBA(" + r.ToString ("0.###") + ", " + g.ToString ("0.###") + ", " + b.ToString ("0.###") + ", " + a.ToString ("0.###") + ")";
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Mathf
	{
		public static float Ceil (float f)
		{
			return (float)Math.Ceiling (f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0f, 1f);
		}

		public static float MoveTowards (float current, float target, float maxDelta)
		{
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}

		public static int RoundToInt (float f)
		{
			return (int)Math.Round (f);
		}

		public static float Sqrt (float f)
		{
			return (float)Math.Sqrt (f);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public enum TextureFormat
	{
		RGBA32,
		RGB24
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera
	}
}
