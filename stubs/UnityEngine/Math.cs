// Stand-in for the game engine (see README.md): vectors, colours, maths, random numbers and time.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0)
		{
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		public static Color operator +(Color a, Color b)
		{
			return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
		}

		public static Color operator *(Color a, float d)
		{
			return new Color(a.r * d, a.g * d, a.b * d, a.a * d);
		}
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}

		public Vector3 origin { get; }

		public Vector3 direction { get; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// A number from 0 up to, not including, 1.
		/// </summary>
		public static float value
		{
			// NextDouble never returns 1, whereas Unity's Random.value has an inclusive range and
			// can return 1.0.
			get { return (float)generator.NextDouble(); }
		}
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts 1/60 s; fixed steps last 0.02 s.
		/// </summary>
		public static float deltaTime
		{
			get { return 1f / 60; }
		}

		/// <summary>
		/// Unity lets fixedDeltaTime be set, but this stub has only a getter, so it stays 0.02.
		/// </summary>
		public static float fixedDeltaTime
		{
			get { return 0.02f; }
		}
	}
}
