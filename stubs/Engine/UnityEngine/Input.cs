// Stand-in for the engine's Input (UnityEngine): the mouse button (a touch on a device) that the host
// presses at a screen point for one frame with Press, as no device is here.
namespace UnityEngine
{
    public static class Input
    {
        static bool down;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        public static void Press(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            down = true;
        }

        internal static void EndFrame() { down = false; }
    }
}
