/*
 * Shows the prefix, integer value and suffix as one label text, rebuilt whenever any of the three
 * is set; for example, prefix "x", value 3 and a null suffix give "x3".
 */
using UnityEngine;

[ExecuteInEditMode]
public class ValueDisplay : MonoBehaviour
{
	[SerializeField]
	protected UILabel _valueLabel;
	
	[SerializeField]
	protected string _prefix;
	
	[SerializeField]
	protected int _value;
	
	[SerializeField]
	protected string _suffix;
	
	public int value
	{
		set
		{
			_value = value;
			UpdateLabel();
		}
	}
	
	public string prefix
	{
		set
		{
			_prefix = value;
			UpdateLabel();
		}
	}
	
	public string suffix
	{
		set
		{
			_suffix = value;
			UpdateLabel();
		}
	}
	
	protected virtual void UpdateLabel()
	{
		string txt = _prefix + _value.ToString() + _suffix;
		// A missing label is skipped rather than causing an error.
		UILabelExtensions.SafeSetText(_valueLabel, txt);
	}
}
