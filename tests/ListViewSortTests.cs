/*
 * Checks the ListView sorter classes: rows are built from string arrays, sorted by one column, and
 * the tests assert both the resulting order and the banded background colours that DrawBackGround
 * paints. List builds a details-view list, Column joins one column's cell texts so an order can be
 * compared as a single string, and Sign reduces a comparison of two one-cell items to -1, 0 or 1.
 */
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	public class ListViewSortTests
	{
		static ListView List(params string[][] rows)
		{
			ListView list = new ListView();
			list.View = View.Details;
			foreach (string[] row in rows) list.Items.Add(new ListViewItem(row));
			return list;
		}

		static string Column(ListView list, int column)
		{
			return string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray());
		}

		static int Sign(IComparer sorter, string lhs, string rhs)
		{
			// Each string becomes an item with a single cell, so the sorters passed in here use
			// column 0. Math.Sign hides whatever magnitude Compare returns.
			return System.Math.Sign(sorter.Compare(new ListViewItem(lhs), new ListViewItem(rhs)));
		}

		[Fact]
		public void ListSortedByTextColumn_EmptyCellsFirst_BandedWhereValueChanges()
		{
			// Column 1 holds "b", "a", "" and "a". An ascending text sort puts the empty cell
			// first, which gives ",a,a,b".
			ListView list = List(new[] { "3", "b" }, new[] { "1", "a" }, new[] { "2", "" }, new[] { "4", "a" });
			using (Form form = UI.Show(list))
			{
				list.ListViewItemSorter = new ListViewTextSort(1, true);
				list.Sort();
				Assert.Equal(",a,a,b", Column(list, 1));

				// The colour switches each time the value changes. The empty cell keeps the list
				// colour, the first "a" turns Gainsboro, the second "a" keeps it, and "b" switches
				// back.
				new ListViewTextSort(1, true).DrawBackGround(1, list);
				Color[] backs = list.Items.Cast<ListViewItem>().Select(i => i.BackColor).ToArray();
				Assert.Equal(new[] { list.BackColor, Color.Gainsboro, Color.Gainsboro, list.BackColor }, backs);
			}
		}

		[Fact]
		public void Descending_ReversesOrder_RowWithoutTheColumnCountsAsEmpty_NonItemsAreEqual()
		{
			// With ascending set to false, "a" compared with "b" comes out positive.
			Assert.Equal(1, Sign(new ListViewTextSort(0, false), "a", "b"));
			ListViewItem withColumn = new ListViewItem(new[] { "x", "b" }), without = new ListViewItem("y");
			// Item "y" has no sub-item 1 and is compared as an empty cell, so the item holding "b"
			// sorts after it.
			Assert.True(new ListViewTextSort(1, true).Compare(withColumn, without) > 0);
			// Arguments that are not ListViewItem compare equal.
			Assert.Equal(0, new ListViewTextSort(0, true).Compare("a", "b"));
		}

		[Fact]
		public void TypedSorters_CompareByValueNotText()
		{
			// As text, "9" sorts after "10"; as Int32 values, 9 comes before 10.
			Assert.Equal(-1, Sign(new ListViewInt32Sort(0, true), "9", "10"));
			// 10000000000 is outside the Int32 range.
			Assert.Equal(1, Sign(new ListViewInt64Sort(0, true), "10000000000", "9"));
			Assert.Equal(1, Sign(new ListViewDoubleSort(0, true), "-3", "-10"));
			// As text, '1' beats '0' at the sixth character; as dates, the 5th comes before the
			// 10th.
			Assert.Equal(-1, Sign(new ListViewDateSort(0, true), "2024-1-5", "2024-01-10"));
			Assert.Equal(0, Sign(new ListViewTextCaseInsensitiveSort(0, true), "abc", "ABC"));
			Assert.NotEqual(0, Sign(new ListViewTextSort(0, true), "abc", "ABC"));
		}

		[Fact]
		public void TimeSort_BandsByTheHourAlone()
		{
			ListView list = List(new[] { "01:15:00" }, new[] { "01:59:59" }, new[] { "02:00:00" });
			// 01:15:00 and 01:59:59 share hour 1, so item 1 keeps the list colour. 02:00:00 starts
			// a new hour and switches to Gainsboro.
			new ListViewTimeSort(0, true).DrawBackGround(0, list);
			Assert.Equal(list.BackColor, list.Items[1].BackColor);
			Assert.Equal(Color.Gainsboro, list.Items[2].BackColor);
		}
	}
}
