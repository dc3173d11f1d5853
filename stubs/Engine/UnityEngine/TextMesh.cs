// Stand-in for the engine's TextMesh (UnityEngine): keeps its text; nothing is drawn.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }
}
