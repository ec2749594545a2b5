using System;
using System.Windows.Forms;

namespace QualeNia.PixelListViewControls
{
	/// <summary>
	/// One column of a PixelListView. A hidden column stays in its PixelColumnCollection and keeps
	/// its place there; it is only taken out of the list view.
	/// </summary>
	public class PixelListViewColumnHeder : ColumnHeader
	{
		#region private member
		private int m_ColumnID = 0;
		private string m_BindPropertie = string.Empty;
		private bool m_Visible = true;
		private MenuItem m_ColumnMenuItem;
		private PixelColumnCollection m_Collection;
		#endregion

		#region Construction
		public PixelListViewColumnHeder(string text, int width, HorizontalAlignment textAlign, string bindPropertie)
		{
			this.Text = text;
			this.Width = width;
			this.TextAlign = textAlign;
			this.m_BindPropertie = bindPropertie;
			m_ColumnMenuItem = new MenuItem(text, new EventHandler(ColumnMenuItem_Click));
			m_ColumnMenuItem.Checked = true;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Position in the collection, given by PixelColumnCollection.Add.
		/// </summary>
		public int ColumnID
		{
			get{return m_ColumnID;}
			set{m_ColumnID = value;}
		}

		/// <summary>
		/// Name of the property of the listed objects that this column shows.
		/// </summary>
		public string BindPropertie
		{
			get{return m_BindPropertie;}
			set{m_BindPropertie = value;}
		}

		/// <summary>
		/// This column's item in the collection's ContextMenu.
		/// </summary>
		public MenuItem ColumnMenuItem
		{
			get{return m_ColumnMenuItem;}
		}

		/// <summary>
		/// Shows the column in its place in the list view, or takes it out, and raises the
		/// collection's OnColumnAdded or OnColumnRemoved.
		/// </summary>
		public bool Visible
		{
			get{return m_Visible;}
			set
			{
				if(m_Visible == value)return;
				m_Visible = value;
				m_ColumnMenuItem.Checked = value;
				if(m_Collection != null)m_Collection.ShowColumn(this, value);
			}
		}

		internal PixelColumnCollection Collection
		{
			set{m_Collection = value;}
		}
		#endregion

		private void ColumnMenuItem_Click(object sender, EventArgs e)
		{
			this.Visible = !this.Visible;
		}
	}
}
