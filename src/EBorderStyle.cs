namespace QualeNia
{
	/// <summary>
	/// Border styles of a CControlBase. None is the default value; CControlBase itself starts with
	/// Raised3D.
	/// </summary>
	public enum EBorderStyle
	{
		None,
		FixedSingle,
		Raised3D,
		Sunken3D,
		Sizeable3D
	}
}
