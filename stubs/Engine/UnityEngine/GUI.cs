// Stand-in for the engine's IMGUI text types (UnityEngine): GUIContent, and TextEditor copying its
// selection to a clipboard kept in memory (GUIUtility.systemCopyBuffer).
namespace UnityEngine
{
    public class GUIContent
    {
        public string text;
        public GUIContent() : this("") { }
        public GUIContent(string text) { this.text = text; }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class TextEditor
    {
        public GUIContent content = new GUIContent();
        int pos;
        int selectIndex;

        public void SelectAll()
        {
            pos = 0;
            selectIndex = content.text.Length;
        }

        public void Copy()
        {
            if (selectIndex == pos) return;
            int start = System.Math.Min(pos, selectIndex);
            GUIUtility.systemCopyBuffer = content.text.Substring(start, System.Math.Abs(selectIndex - pos));
        }
    }
}
