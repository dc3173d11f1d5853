// Stand-in for the engine's Random (UnityEngine): seeded random numbers backed by System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static int _seed = System.Environment.TickCount;
        private static System.Random _rng = new System.Random(_seed);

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
    }
}
