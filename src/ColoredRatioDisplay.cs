/*
 * Shows a value/max ratio as a single NGUI label with a separate color for the prefix, the value,
 * the slash, the max and the suffix. Each color setter stores the color and rebuilds the label at
 * once. The text wraps the prefix and suffix in bracketed hex color tags, and RatioFormat colors
 * the ratio part.
 */
using UnityEngine;

public class ColoredRatioDisplay : RatioDisplay {
  [SerializeField]
  Color _valueColor = Color.white;
  [SerializeField]
  Color _slashColor = Color.white;
  [SerializeField]
  Color _maxColor = Color.white;
  [SerializeField]
  Color _prefixColor = Color.white;
  [SerializeField]
  Color _suffixColor = Color.white;

  public Color valueColor {
    set {
      _valueColor = value;
      UpdateRatioLabel();
    }
  }

  public Color slashColor {
    set {
      _slashColor = value;
      UpdateRatioLabel();
    }
  }

  public Color maxColor {
    set {
      _maxColor = value;
      UpdateRatioLabel();
    }
  }

  public Color prefixColor {
    set {
      _prefixColor = value;
      UpdateRatioLabel();
    }
  }

  public Color suffixColor {
    set {
      _suffixColor = value;
      UpdateRatioLabel();
    }
  }

  protected override void UpdateRatioLabel() {
    // Without a label there is nothing to write, so colors set before a label exists show up on a
    // later rebuild.
    if (_ratioLabel == null) {
      return;
    }

    string ratioText = _value.RatioFormat(_max, _valueColor, _slashColor, _maxColor);
    string text = string.Format("[{0}]{1}{2}[{3}]{4}",
                                _prefixColor.ToHex(),
                                _prefix,
                                ratioText,
                                _suffixColor.ToHex(),
                                _suffix);
    // Encoding must be on, or the bracketed color tags would show up as plain text.
    _ratioLabel.supportEncoding = true;
    _ratioLabel.SafeSetText(text);
  }
}
