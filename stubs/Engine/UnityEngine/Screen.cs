// Stand-in for the engine's Screen (UnityEngine): a fixed screen size, as no display is here.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
