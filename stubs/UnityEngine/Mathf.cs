// Stand-in for the Unity engine's Mathf, Random and AnimationCurve, with their real maths.
// Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static readonly float Epsilon = float.Epsilon;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01(float value)
		{
			return Clamp(value, 0f, 1f);
		}

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}
	}

	/// <summary>
	/// The engine's random numbers; EngineHost.Reset seeds them, so runs repeat.
	/// </summary>
	public static class Random
	{
		static System.Random generator = new System.Random(0);

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}

		/// <summary>
		/// A float in [min, max].
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		/// <summary>
		/// An int in [min, max), or min when max is not above it.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				float angle = value * 2f * Mathf.PI;
				float radius = Mathf.Sqrt(value);
				return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
			}
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>
	/// Keyframes, evaluated linearly between them and held flat outside them.
	/// </summary>
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField]
		List<Keyframe> keys = new List<Keyframe>();

		/// <summary>
		/// For copies: Instantiate carries the keys over.
		/// </summary>
		AnimationCurve()
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys.AddRange(keys);
			this.keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public float Evaluate(float time)
		{
			if (keys.Count == 0)
				return 0f;
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Count; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (time <= b.time)
					return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
			}
			return keys[keys.Count - 1].value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}
}
