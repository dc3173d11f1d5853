/*
 * Builds label text from a prefix, a value-to-max ratio and a suffix, and rebuilds it whenever any
 * part changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RatioDisplay : MonoBehaviour
{
    [SerializeField]
    protected UILabel _ratioLabel;

    [SerializeField]
    protected string _prefix;

    [SerializeField]
    protected int _value;

    [SerializeField]
    protected int _max;

    [SerializeField]
    protected string _suffix;

    /// <summary>
    /// Write-only properties; each assignment rebuilds the label immediately.
    /// </summary>
    public int value { set { _value = value; UpdateRatioLabel(); } }

    public int max { set { _max = value; UpdateRatioLabel(); } }

    public string prefix { set { _prefix = value; UpdateRatioLabel(); } }

    public string suffix { set { _suffix = value; UpdateRatioLabel(); } }

    /// <summary>
    /// Sets both parts before a single rebuild, so the label never pairs a new value with the old
    /// max.
    /// </summary>
    public virtual void SetRatio (int newValue, int newMax)
    {
        _value = newValue;
        _max = newMax;
        UpdateRatioLabel();
    }

    protected virtual void UpdateRatioLabel ()
    {
        string formatted = _prefix + _value.RatioFormat(_max) + _suffix;
        _ratioLabel.SafeSetText(formatted);
    }
}
