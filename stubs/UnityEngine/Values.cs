// Stand-in for the Unity engine, not Unity: the value types and static helpers that the game's
// scripts call. PlayerPrefs keeps its values in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// A value between the two bounds, given in either order.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)source.NextDouble() * (max - min);
		}

		/// <summary>
		/// From min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)System.Math.Ceiling(f);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
	}
}
