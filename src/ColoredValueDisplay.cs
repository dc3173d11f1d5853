using UnityEngine;

/// <summary>
/// Shows a single value in an NGUI label between a prefix and a suffix, each part with its own
/// color. Setting any color rebuilds the label at once, and the text opens each part with a
/// bracketed hex color tag.
/// </summary>
public class ColoredValueDisplay : ValueDisplay {
  [SerializeField]
  Color _valueColor = Color.white;
  [SerializeField]
  Color _prefixColor = Color.white;
  [SerializeField]
  Color _suffixColor = Color.white;

  public Color valueColor {
    set {
      _valueColor = value;
      UpdateLabel();
    }
  }

  public Color prefixColor {
    set {
      _prefixColor = value;
      UpdateLabel();
    }
  }

  public Color suffixColor {
    set {
      _suffixColor = value;
      UpdateLabel();
    }
  }

  protected override void UpdateLabel() {
    if (_valueLabel == null) {
      return;
    }

    var text = string.Format("[{0}]{1}[{2}]{3}[{4}]{5}",
                             _prefixColor.ToHex(),
                             _prefix,
                             _valueColor.ToHex(),
                             _value,
                             _suffixColor.ToHex(),
                             _suffix);
    // Turns encoding on so the label reads the color tags instead of printing them.
    _valueLabel.supportEncoding = true;
    _valueLabel.SafeSetText(text);
  }
}
