using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace QualeNia
{
    /// <summary>
    /// Summary description for ListViewSort.
    /// </summary>
    public class ListViewTextSort : IComparer 
    {
        /// <summary>
        /// sortColumn is a zero-based index into SubItems, where index 0 is the item's own text.
        /// </summary>
        public ListViewTextSort(int sortColumn, bool ascending)
        {
            m_column = sortColumn;
            m_ascending = ascending;
        }

	    public int Compare(object lhs,object rhs)
	    {
		    ListViewItem item1 = lhs as ListViewItem;
		    ListViewItem item2 = rhs as ListViewItem;
		    // Anything that is not a ListViewItem compares equal, so it is left where it is.
		    if (item1 == null || item2==null)
		    {
			    return 0;
		    }

		    ListViewItem.ListViewSubItemCollection subItem1 = item1.SubItems;
		    ListViewItem.ListViewSubItemCollection subItem2 = item2.SubItems;

		    // A row without this column sorts as if its cell were empty.
		    string text1 = (subItem1.Count>m_column)? subItem1[m_column].Text : string.Empty;
		    string text2 = (subItem2.Count>m_column)? subItem2[m_column].Text : string.Empty;

		    int compareByte = 0;
		    // Empty cells never reach OnCompare, so the parsing subclasses are not given blank
		    // text. An empty cell sorts before a non-empty one.
		    if(text1.Length ==0 || text2.Length==0)
			    compareByte = text1.CompareTo(text2);
		    else
			    compareByte = OnCompare(text1, text2);

		    // Descending order is the ascending result negated.
		    if (!m_ascending)
	        	compareByte =-compareByte;

		    return compareByte;
	    }


	    /// <summary>
	    /// comparison text
	    /// </summary>
	    protected virtual int OnCompare(string lhs, string rhs)
	    {
	        return string.Compare(lhs,rhs, false);
	    }

        /// <summary>
        /// Rows are shaded in bands. The colour switches between the list's BackColor and Gainsboro
        /// each time the column text differs from the row above, so runs of equal values share one
        /// band.
        /// </summary>
        public virtual void DrawBackGround(int column,ListView listView)
        {
	        if(listView.Items == null || listView.Items.Count<=0)
	        {
		        return;
	        }

	        ListViewItem lvItem = listView.Items[0];
	        // Only the first row's subitem count is checked, so every row must have this column.
	        if(lvItem.SubItems == null || lvItem.SubItems.Count<=column)
	        {
		        return;
	        }

	        string curString = lvItem.SubItems[column].Text;

	        Color	bkDefaultColor = listView.BackColor;
	        Color	bk1 = System.Drawing.Color.Gainsboro;
	        // The first run keeps the list's default background.
	        Color	bk = bkDefaultColor;

	        // Iterate through all the items
	        foreach(ListViewItem lvi in listView.Items)
	        {
		        if(lvi.SubItems[column].Text == curString)
		        {
			        lvi.BackColor = bk;
		        }
		        else
		        {	
			        // Get the new value
			        curString = lvi.SubItems[column].Text;

			        // Change back color
			        if(bk == bkDefaultColor)
				        bk = bk1;
			        else
				        bk = bkDefaultColor;

			        lvi.BackColor = bk;
		        }
	        }
        }
	
	
	    private int	m_column;
	    private bool m_ascending;
    }


    /// <summary>
    /// Summary description for ListViewTextCaseInsensitiveSort.
    /// </summary>
    public class ListViewTextCaseInsensitiveSort : ListViewTextSort
    {
	    #region method
        public ListViewTextCaseInsensitiveSort(int sortColumn, bool ascending):base(sortColumn, ascending)
        {
        }
	    #endregion

	    #region comparison text
	    /// <summary>
	    /// Returns an integer &lt; 0, 0, or &gt; 0 depending on whether lhs is less than, equal to, or greater than rhs.
	    /// </summary>
	    protected override int OnCompare(string lhs, string rhs)
	    {
		    return string.Compare(lhs,rhs,true);
	    }
	    #endregion
    }


    /// <summary>
    /// Summary description for ListViewDateSort.
    /// </summary>
    public class ListViewDateSort : ListViewTextSort
    {
	    #region method
        public ListViewDateSort(int sortColumn, bool ascending) : base(sortColumn, ascending)
    	{
    	}
	    #endregion

	    #region comparison text
	    /// <summary>
	    /// Returns an integer &lt; 0, 0, or &gt; 0 depending on whether lhs is less than, equal to, or greater than rhs.
	    /// </summary>
	    protected override int OnCompare(string lhs, string rhs)
	    {
	    	// Parses with the current culture; text that is not a date throws FormatException.
	    	return DateTime.Parse(lhs).CompareTo(DateTime.Parse(rhs));
	    }
	    #endregion
    }

    /// <summary>
    /// Summary description for ListViewSpecialSortPlayListBlocks.
    /// </summary>
    public class ListViewSpecialSortPlayListBlocks : ListViewTextSort
    {
	    #region method
        public ListViewSpecialSortPlayListBlocks(int sortColumn, bool ascending) : base(sortColumn, ascending)
    	{
    	}
	    #endregion

	    #region comparison text
	    /// <summary>
	    /// Returns an integer &lt; 0, 0, or &gt; 0 depending on whether lhs is less than, equal to, or greater than rhs.
	    /// </summary>
	    protected override int OnCompare(string lhs, string rhs)
	    {
	    	int offset = 0;

	        return offset;
	    }
	    #endregion
    }

    /// <summary>
    /// Summary description for ListViewInt32Sort.
    /// </summary>
    public class ListViewInt32Sort : ListViewTextSort
    {
	    #region method
        public ListViewInt32Sort(int sortColumn, bool ascending) : base(sortColumn, ascending)
    	{
    	}
	    #endregion

	    #region comparison text
	    /// <summary>
	    /// Returns an integer &lt; 0, 0, or &gt; 0 depending on whether lhs is less than, equal to, or greater than rhs.
	    /// </summary>
	    protected override int OnCompare(string lhs, string rhs)
	    {
	    	// NumberStyles.Number accepts signs, surrounding spaces and group separators, e.g.
	    	// "1,234" in an en-US culture. CompareTo cannot overflow as a subtraction can.
	    	return int.Parse(lhs, System.Globalization.NumberStyles.Number).CompareTo(int.Parse(rhs, System.Globalization.NumberStyles.Number));
	    }
	    #endregion
    }

    /// <summary>
    /// Summary description for ListViewInt64Sort.
    /// </summary>
    public class ListViewInt64Sort : ListViewTextSort
    {
	    #region method
        public ListViewInt64Sort(int sortColumn, bool ascending) :base(sortColumn, ascending)
    	{
    	}
	    #endregion

	    #region comparison text
	    /// <summary>
	    /// Returns an integer &lt; 0, 0, or &gt; 0 depending on whether lhs is less than, equal to, or greater than rhs.
	    /// </summary>
	    protected override int OnCompare(string lhs, string rhs)
	    {
		    // CompareTo returns only the sign, so very large values cannot overflow the result.
		    return long.Parse(lhs, System.Globalization.NumberStyles.Number).CompareTo(long.Parse(rhs, System.Globalization.NumberStyles.Number));
	    }
	    #endregion
    }


    /// <summary>
    /// Summary description for ListViewDoubleSort.
    /// </summary>
    public class ListViewDoubleSort:ListViewTextSort
    {
	    #region method
        public ListViewDoubleSort(int sortColumn, bool ascending):base(sortColumn, ascending)
    	{
    	}
	    #endregion

	    #region comparison text
	    /// <summary>
	    /// Returns an integer &lt; 0, 0, or &gt; 0 depending on whether lhs is less than, equal to, or greater than rhs.
	    /// </summary>
	    protected override int OnCompare(string lhs, string rhs)
	    {
		    // Only the sign of the difference is returned: 2.5 against 10 gives -1.
		    double result = double.Parse(lhs)-double.Parse(rhs);
		    if(result>0)
			    return 1;
		    else if(result<0)
			    return -1;
		    else
		        return 0;
	    }
	    #endregion
    }


    /// <summary>
    /// Summary description for ListViewTimeSort.
    /// </summary>
    public class ListViewTimeSort : ListViewTextSort
    {
        #region method
        public ListViewTimeSort(int sortColumn, bool ascending):base(sortColumn, ascending)
        {
        }
	    #endregion

	    #region draw back color
        /// <summary>
        /// Bands by the hour part alone: "01:15:00" and "01:59:59" share a band, and "02:00:00"
        /// starts a new one.
        /// </summary>
        public override void DrawBackGround(int column,ListView listView)
        {
	        if(listView==null)
	        {
		        return;
	        }

	        if(listView.Items == null || listView.Items.Count<=0)
	        {
		        return;
	        }

	        ListViewItem lvItem = listView.Items[0];

	        // Unlike the base class, the first row's subitem count is not checked here.
	        string	curString = GetHH(lvItem.SubItems[column].Text);

	        Color	bkDefaultColor = listView.BackColor;
	        Color	bk1 = System.Drawing.Color.Gainsboro;
	        Color	bk = bkDefaultColor;

	        // Iterate through all the items
	        foreach(ListViewItem lvi in listView.Items)
	        {
		        if(GetHH(lvi.SubItems[column].Text) == curString)
		        {
			        lvi.BackColor = bk;
		        }
		        else
		        {	
			        // Get the new value
			        curString = GetHH(lvi.SubItems[column].Text);

			        // Change back color
			        if(bk == bkDefaultColor)
				        bk = bk1;
			        else
				        bk = bkDefaultColor;

			        lvi.BackColor = bk;
		        }
	        }
        }

        /// <summary>
        /// Returns the text before the first colon, or the whole string if it has no colon; Split
        /// always yields at least one element.
        /// </summary>
        private string GetHH(string s)
        {
	        string[]	part = s.Split(new char[] {':'});

	        return part[0];
        }
	    #endregion
    }
}
