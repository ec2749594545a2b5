/*
 * Extends the WinForms ListView with its own column collection, whose add, remove and context-menu
 * events are routed into overridable hooks, and adds helpers that talk to the native list-view
 * control through user32 SendMessage. Each constructor wires the collection's events, forces
 * creation of the window handle and passes an extended-style message straight into WndProc; the
 * string constructor also switches to Details view. On disposal the column layout is stored under
 * a save ID. Subclasses can override AddObject and can call DrawSubitemsImages to push per-cell
 * images for an item already in the list.
 */
using System;
using System.Windows.Forms;
using QualeNia.PixelListViewControls;

namespace QualeNia
{
	public class PixelListView : ListView
	{
		/// <summary>
		/// The LVM_ message ids are offsets from the list-view base message 0x1000, so LVM_SETITEM
		/// is 0x1006.
		/// </summary>
		public const int LVM_FIRST=0x1000;
		public const int LVM_GETITEM=LVM_FIRST+5;
		public const int LVM_SETITEM=LVM_FIRST+6;
		public const int LVIF_TEXT=0x0001;
		public const int LVIF_IMAGE=0x0002;
		public const int LVW_FIRST=0x1000;

		public const int LVM_GETEXTENDEDLISTVIEWSTYLE   = LVW_FIRST+54;
		public const int LVS_EX_GRIDLINES      = 0x00000001;
		public const int LVS_EX_SUBITEMIMAGES   = 0x00000002;
		public const int LVS_EX_CHECKBOXES      = 0x00000004;
		public const int LVS_EX_TRACKSELECT      = 0x00000008;
		public const int LVS_EX_HEADERDRAGDROP      = 0x00000010;
		public const int LVS_EX_FULLROWSELECT      = 0x00000020;
		public const int LVS_EX_ONECLICKACTIVATE   = 0x00000040;

		/// <summary>
		/// Both SendMessage overloads bind the same user32 export; the second passes an LV_ITEM by
		/// reference, so the native control reads the item fields from it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
                public static extern bool SendMessage (IntPtr hWnd, int msg, int wParam, ref LV_ITEM lParam);

		/// <summary>
		/// Managed mirror of the native list-view item record. It is passed by reference to
		/// SendMessage, so the field order and types must follow the native layout; reordering them
		/// would shift every field the control reads.
		/// </summary>
		public struct LV_ITEM
		{
			public uint mask;
			public int iItem;
			public int iSubItem;
			public uint state;
			public uint stateMask;
			public string pszText;
			public int cchTextMax;
			public int iImage;
			public IntPtr lParam;
		} 

		/// <summary>
		/// The collection exposed through Columns in place of the base one; its events drive the
		/// hooks below.
		/// </summary>
		protected PixelColumnCollection pixelColumnHeders;
		/// <summary>
		/// Key under which Dispose saves the column layout; it is DefaultListView when the
		/// parameterless constructor is used.
		/// </summary>
		protected string m_SaveID; 

		public PixelListView()
		{
			m_SaveID = "DefaultListView";

			pixelColumnHeders = new PixelColumnCollection(this);
			pixelColumnHeders.OnColumnAdded += new EventHandler(pixelColumnHeders_OnColumnAdded);
			pixelColumnHeders.OnColumnRemoved += new EventHandler(pixelColumnHeders_OnColumnRemoved);
			pixelColumnHeders.ContextMenu.Popup += new EventHandler(ContextMenu_Popup);

			// Reading Handle creates the native window if it does not exist yet, and the message
			// is handed directly to this control's WndProc rather than sent through user32.
			Message m=new Message();
			m.HWnd=this.Handle;
			m.Msg=LVM_GETEXTENDEDLISTVIEWSTYLE;
			m.LParam=(IntPtr)(LVS_EX_CHECKBOXES|LVS_EX_FULLROWSELECT |LVS_EX_GRIDLINES);
			m.WParam=IntPtr.Zero;

			this.WndProc(ref m);
		}

		public PixelListView(String saveID)
		{
			m_SaveID = saveID;

			pixelColumnHeders = new PixelColumnCollection(this);
			pixelColumnHeders.OnColumnAdded += new EventHandler(pixelColumnHeders_OnColumnAdded);
			pixelColumnHeders.OnColumnRemoved += new EventHandler(pixelColumnHeders_OnColumnRemoved);
			pixelColumnHeders.ContextMenu.Popup += new EventHandler(ContextMenu_Popup);

			Message m=new Message();
			m.HWnd=this.Handle;
			m.Msg=LVM_GETEXTENDEDLISTVIEWSTYLE;
			m.LParam=(IntPtr)(LVS_EX_CHECKBOXES|LVS_EX_FULLROWSELECT |LVS_EX_GRIDLINES);
			m.WParam=IntPtr.Zero;
			this.WndProc(ref m);
			this.View = View.Details;
		}

		/// <summary>
		/// Hides the base ListView.Columns, so code typed as PixelListView gets the pixel
		/// collection while code typed as ListView still sees the base one.
		/// </summary>
		public PixelColumnCollection Columns
		{
			get { return this.pixelColumnHeders; }
		}

		protected override void Dispose( bool disposing )
		{
			// On an explicit Dispose the layout is saved under m_SaveID before the base control
			// is disposed; an exception from the save is swallowed and the base is disposed still.
			try
			{
				if( disposing ) ListViewSave.Save(Columns, m_SaveID);
			}
			catch
			{}
			base.Dispose( disposing );
		}

		public void AddColumn(PixelListViewColumnHeder column)
		{
			this.Columns.Add(column);
		}

		/// <summary>
		/// Does nothing here; subclasses override it.
		/// </summary>
		public virtual void AddObject(object obj)
		{}

		/// <summary>
		/// The collection raises these events with the column as sender; a sender of any other type
		/// reaches the hook as null.
		/// </summary>
		private void pixelColumnHeders_OnColumnAdded(object sender, EventArgs e)
		{
			this.OnColumnAdded(sender as PixelListViewColumnHeder);
		}

		private void pixelColumnHeders_OnColumnRemoved(object sender, EventArgs e)
		{
			this.OnColumnRemoved(sender as PixelListViewColumnHeder);
		}

		protected virtual void OnColumnAdded(PixelListViewColumnHeder column) 
		{}

		protected virtual void OnColumnRemoved(PixelListViewColumnHeder column) 
		{}

		/// <summary>
		/// Each time the collection's context menu opens, the first column's menu item is disabled
		/// again.
		/// </summary>
		private void ContextMenu_Popup(object sender, EventArgs e)
		{
			Columns[0].ColumnMenuItem.Enabled = false;
		}

		public virtual void DrawSubitemsImages(ListViewItem lvi)
		{
			if (lvi != null && lvi.SubItems != null)
			{
				foreach(ListViewItem.ListViewSubItem lvsi in lvi.SubItems)
				{
					if (lvsi is PixelListViewSubItem)
					{
						PixelListViewSubItem pLvsi = lvsi as PixelListViewSubItem;
						// Column 0 is the item's own cell, and -1 is the default for both values,
						// so only sub-items whose column is above 0 and whose image index is 0 or
						// more get an image.
						if (pLvsi.Column > 0 && pLvsi.ImageIndex >= 0)
						{
							// Example: a sub-item with Column 2 and ImageIndex 3 on the item at
							// index 5 sends iItem 5, iSubItem 2 and iImage 3. The mask marks both
							// text and image as valid, so the cell's text is written together with
							// its image.
							LV_ITEM lvitem=new LV_ITEM();
							lvitem.iItem = lvi.Index;
							lvitem.iSubItem = pLvsi.Column;
							lvitem.pszText = pLvsi.Text;
							lvitem.mask = LVIF_TEXT | LVIF_IMAGE;
							lvitem.iImage = pLvsi.ImageIndex;
							SendMessage(this.Handle, LVM_SETITEM,0,ref lvitem);
						}
					}
				}
			}
		}
	}
}
