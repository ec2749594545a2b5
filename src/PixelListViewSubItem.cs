/*
 * Sub-item that carries a target column index and an image index, both -1 until set, which
 * PixelListView.DrawSubitemsImages reads to place an image in that column.
 */
using System.Windows.Forms;


namespace QualeNia
{
	public class PixelListViewSubItem : ListViewItem.ListViewSubItem
	{
		private int m_Column;
		private int m_ImageIndex;

		public PixelListViewSubItem():base()
		{
			m_Column = -1;
			m_ImageIndex = -1;
		}

		public PixelListViewSubItem(string text):base()
		{
			this.Text = text;
			m_Column = -1;
			m_ImageIndex = -1;
		}

		public PixelListViewSubItem(string text, int column, int imagindex):this(text)	{
			m_Column = column;
			m_ImageIndex = imagindex;
		}

		public int Column
		{
			get{return m_Column;}
			set{m_Column = value;}
		}

		public int ImageIndex
		{
			get{return m_ImageIndex;}
			set{m_ImageIndex = value;}
		}
	}
}
