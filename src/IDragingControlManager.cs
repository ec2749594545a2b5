namespace QualeNia
{
	/// <summary>
	/// A host of IDragingControl panels on tabs, as CDraginControlManager is.
	/// </summary>
	public interface IDragingControlManager
	{
		void AddIDragingControl(IDragingControl iDragingControl);
		void AddIDragingControl(IDragingControl iDragingControl, int imageIndex);
		IDragingControl RemoveIDragingControl(int index);
		void RemoveIDragingControl(IDragingControl iDragingControl);
		void SelectTab(string tabText);
		void RefreshAllIDragingControls();
		bool HideWhenEmpty { get; set; }
		string SaveID { get; set; }
	}
}
