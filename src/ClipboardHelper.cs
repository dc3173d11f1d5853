/*
 * Assigning clipBoard copies the value to the system clipboard through a temporary TextEditor.
 */
using UnityEngine;

public class ClipboardHelper
{
    public static string clipBoard
    {
        set
        {
            TextEditor te = new TextEditor();
            te.content = new GUIContent(value);
            te.SelectAll();
            te.Copy();
        }
    }
}
