// Stand-in for the engine's Random (UnityEngine): seeded random numbers backed by System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static int _seed = System.Environment.TickCount;
        private static System.Random _rng = new System.Random(_seed);

        public static int seed
        {
            get { return _seed; }
            set { _seed = value; _rng = new System.Random(value); }
        }

        // Inclusive of both 0 and 1.
        public static float value
        {
            get { return (float)(_rng.Next() / (double)(int.MaxValue - 1)); }
        }

        // Inclusive of both ends.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // Max is exclusive (unless min == max); with min > max the result lies in (max, min].
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return _rng.Next(min, max);
            return max + 1 + _rng.Next(0, min - max);
        }
    }
}
