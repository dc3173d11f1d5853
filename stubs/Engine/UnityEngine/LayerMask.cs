// Stand-in for the engine's LayerMask (UnityEngine): the names of the layers, of which the engine
// names the first few itself; the others are named by the project, and this one names none.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < builtIn.Length ? builtIn[layer] : "";
        }
    }
}
