// Stand-in for Unity's Mathf and Random helpers.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

        public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
    }

    public static class Random
    {
        static readonly System.Random rnd = new System.Random();

        // Max exclusive; returns min when max <= min.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : rnd.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            // Never yields maxInclusive, since NextDouble stays below 1; Unity's float Range
            // includes it.
            return minInclusive + (float)rnd.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
