using System;

namespace QualeNia
{
	/// <summary>
	/// A panel that a CDraginControlManager shows on a tab; the caller's own controls implement it.
	/// </summary>
	public interface IDragingControl
	{
		/// <summary>
		/// Text of the tab, and the key of its saved position.
		/// </summary>
		string Titel { get; }

		/// <summary>
		/// Index of the tab's icon in the manager's ImageList.
		/// </summary>
		int ImageIndex { get; set; }

		/// <summary>
		/// Whether a Ctrl+left drag may move the panel to another manager.
		/// </summary>
		bool CanDrag { get; }

		/// <summary>
		/// Called when its tab is selected or the manager refreshes all panels.
		/// </summary>
		void RefreshControl();

		/// <summary>
		/// Detaches the panel from its tab; raises OnRemoveFromParent.
		/// </summary>
		void RemoveFromParent();

		/// <summary>
		/// Raised when the panel leaves its parent; the manager then removes its tab.
		/// </summary>
		event EventHandler OnRemoveFromParent;
	}
}
