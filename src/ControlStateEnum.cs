namespace QualeNia
{
	/// <summary>
	/// State of a CollapsingControl; it tints the lower end of its gradient.
	/// </summary>
	public enum ControlStateEnum
	{
		Normal,
		Program,
		Next,
		Preload
	}
}
