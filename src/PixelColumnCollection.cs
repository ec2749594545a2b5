using System;
using System.Collections;
using System.Windows.Forms;

namespace QualeNia.PixelListViewControls
{
	/// <summary>
	/// The columns of one PixelListView, shown or hidden, in the order they were added, with a
	/// context menu that shows or hides each of them.
	/// </summary>
	public class PixelColumnCollection
	{
		#region private member
		private PixelListView m_Owner;
		private SortedList m_ColumnList;
		private ContextMenu m_ContextMenu;
		#endregion

		#region Events
		public event EventHandler OnColumnAdded;
		public event EventHandler OnColumnRemoved;
		#endregion

		#region Construction
		public PixelColumnCollection(PixelListView owner)
		{
			m_Owner = owner;
			m_ColumnList = new SortedList();
			m_ContextMenu = new ContextMenu();
			m_Owner.ContextMenu = m_ContextMenu;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The columns by ColumnID, that is in the order they were added.
		/// </summary>
		public SortedList ColumnList
		{
			get{return m_ColumnList;}
		}

		public ContextMenu ContextMenu
		{
			get{return m_ContextMenu;}
		}

		public PixelListViewColumnHeder this[int index]
		{
			get{return (PixelListViewColumnHeder)m_ColumnList.GetByIndex(index);}
		}
		#endregion

		#region Methods
		public void Add(PixelListViewColumnHeder column)
		{
			column.ColumnID = m_ColumnList.Count;
			column.Collection = this;
			m_ColumnList.Add(column.ColumnID, column);
			m_ContextMenu.MenuItems.Add(column.ColumnMenuItem);
			ShowColumn(column, true);
		}

		/// <summary>
		/// Puts the column into the owner after the shown columns that precede it, or takes it out.
		/// </summary>
		internal void ShowColumn(PixelListViewColumnHeder column, bool show)
		{
			ListView.ColumnHeaderCollection columns = ((ListView)m_Owner).Columns;
			if(show)
			{
				int index = 0;
				foreach(PixelListViewColumnHeder c in m_ColumnList.Values)
				{
					if(c == column)break;
					if(c.Visible)index++;
				}
				columns.Insert(index, column);
				if(OnColumnAdded != null)OnColumnAdded(column, EventArgs.Empty);
			}
			else
			{
				columns.Remove(column);
				if(OnColumnRemoved != null)OnColumnRemoved(column, EventArgs.Empty);
			}
		}
		#endregion
	}
}
