using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class ForceLabelCrispness : MonoBehaviour
{
	public Crispness mode = Crispness.Always;
	
	//Enums must mirror UILabel enums
	public enum Crispness
	{
		Never,
		OnDesktop,
		Always
	}
	
	public UILabel.Crispness labelMode
	{
		get { return (UILabel.Crispness) mode; }
	}
}
