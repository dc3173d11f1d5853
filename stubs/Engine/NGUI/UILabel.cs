// Stand-in for NGUI's UILabel: keeps its text; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Crispness { Never, OnDesktop, Always }

    string mText = "";
    public bool supportEncoding = true;

    public string text { get { return mText; } set { mText = value; MarkAsChanged(); } }
}
