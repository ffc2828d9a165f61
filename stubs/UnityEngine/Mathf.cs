// Stand-in for the Unity engine (headless): Mathf (float math helpers) and Random (a seeded
// generator; EngineHost.Reset re-seeds it so runs repeat).
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }

        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random
    {
        /// <summary>
        /// The fixed starting seed makes every run repeat, while Unity seeds its generator
        /// differently on each start; InitState also yields System.Random's sequence, not the
        /// numbers Unity gives for the same seed.
        /// </summary>
        private static System.Random _rng = new System.Random(12345);

        public static void InitState(int seed) { _rng = new System.Random(seed); }

        /// <summary>Uniform in [0, 1].</summary>
        public static float value { get { return (float)(_rng.Next(0, 16777217) / 16777216.0); } }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            return _rng.Next(minInclusive, maxExclusive);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = _rng.NextDouble() * 2.0 * Math.PI;
                double r = Math.Sqrt(_rng.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }
    }
}
