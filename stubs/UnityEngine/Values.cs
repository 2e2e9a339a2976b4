// Stand-in for Unity's value types, maths, random numbers, enums and inspector attributes that the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2 (0f, 0f); }
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0f)
		{
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity {
			// This stub gives a default value with no fields, unlike Unity's identity rotation,
			// whose w is 1.
			get { return new Quaternion (); }
		}
	}

	// nothing is drawn here, so no one reads a rectangle's values
	public struct Rect
	{
		/// <summary>
		/// This stub drops the arguments, while Unity's Rect keeps them as x, y, width and height.
		/// </summary>
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}

		public static int Min (int a, int b)
		{
			return Math.Min (a, b);
		}

		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
		}

		public static float Sqrt (float f)
		{
			return (float)Math.Sqrt (f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		// the upper bound is excluded
		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum TextAnchor
	{
		LowerCenter
	}

	public enum TextureFormat
	{
		RGB24
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute
	{
	}
}
