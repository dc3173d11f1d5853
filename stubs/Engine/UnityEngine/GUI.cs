// Stand-in for the engine's IMGUI (UnityEngine): GUIContent, TextEditor copying its selection to a
// clipboard kept in memory (GUIUtility.systemCopyBuffer), the legacy GUIText, and the styles and layout that OnGUI uses;
// nothing is drawn, the labels laid out in a frame are kept with their colours (GUILayout.labelsThisFrame).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    // A legacy on-screen text: it keeps its text and its material's colour.
    public class GUIText : Behaviour
    {
        Material mat;
        public string text = "";
        public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
    }

    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
        public TextAnchor alignment;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; wordWrap = other.wordWrap; alignment = other.alignment; }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle box = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
    }

    public class GUILayoutOption { }

    public static class GUILayout
    {
        public static readonly List<KeyValuePair<string, Color>> labelsThisFrame = new List<KeyValuePair<string, Color>>();
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
        public static void BeginVertical(GUIStyle style) { }
        public static void EndVertical() { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { labelsThisFrame.Add(new KeyValuePair<string, Color>(text, GUI.color)); }
    }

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
