/*
 * Tests PixelListView column handling: each column gets a context-menu entry that hides or shows
 * it, and the layout is written to an XML file named after the save id in the startup folder when
 * the list is disposed. ListViewSave.Read can then restore that layout into a new list or return
 * it as raw headers. The constructor and Dispose both delete Orders.xml. Because xUnit creates a
 * fresh instance for each test, every test starts with nothing saved. DrawSubitemsImages is
 * checked by capturing what native code prints to standard error.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QualeNia.PixelListViewControls;
using Xunit;

namespace QualeNia.Tests
{
	public class PixelListViewTests : IDisposable
	{
		/// <summary>
		/// This is the file a list with save id "Orders" writes, as the File.Exists check after
		/// disposal shows.
		/// </summary>
		static readonly string OrdersFile = Path.Combine(Application.StartupPath, "Orders.xml");

		public PixelListViewTests() { File.Delete(OrdersFile); }
		public void Dispose() { File.Delete(OrdersFile); }

		/// <summary>
		/// Three columns, each bound to a property of the same name: Id is left-aligned at 40, Name
		/// centred at 120, and Total right-aligned at 80.
		/// </summary>
		static PixelListView Orders()
		{
			PixelListView list = new PixelListView("Orders");
			list.AddColumn(new PixelListViewColumnHeder("Id", 40, HorizontalAlignment.Left, "Id"));
			list.AddColumn(new PixelListViewColumnHeder("Name", 120, HorizontalAlignment.Center, "Name"));
			list.AddColumn(new PixelListViewColumnHeder("Total", 80, HorizontalAlignment.Right, "Total"));
			return list;
		}

		static string Shown(ListView list)
		{
			string text = "";
			// This reads the base ListView.Columns, which holds only the displayed headers.
			// PixelListView's own Columns also keeps hidden ones, as the check on
			// restored.Columns[1] shows.
			foreach (ColumnHeader column in ((ListView)list).Columns) text += column.Text + ";";
			return text;
		}

		[Fact]
		public void ColumnMenuHidesAColumn_DisposeSavesLayout_ReadGivesItBack()
		{
			PixelListView list = Orders();
			using (Form form = UI.Show(list))
			{
				// There is one entry per column, checked while that column is visible.
				Menu.MenuItemCollection entries = list.ContextMenu.MenuItems;
				Assert.Equal(3, entries.Count);
				Assert.True(entries[0].Checked && entries[1].Checked && entries[2].Checked);

				entries[1].PerformClick();
				// The popup handler recomputes Checked and Enabled. Once Name is hidden, the
				// assertions expect Id's entry to be disabled.
				UI.Raise(list.ContextMenu, "OnPopup", EventArgs.Empty);
				Assert.False(entries[1].Checked);
				Assert.False(entries[0].Enabled);
				Assert.Equal("Id;Total;", Shown(list));
			}
			// Leaving the using disposes the form and the list inside it, and that is when the
			// layout file appears.
			Assert.True(File.Exists(OrdersFile));

			using (PixelListView restored = new PixelListView("Orders"))
			{
				// The new list has no columns of its own; Read fills them from the file and
				// returns true.
				Assert.True(ListViewSave.Read(restored, "Orders"));
				Assert.Equal("Id;Total;", Shown(restored));
				Assert.False(restored.Columns[1].Visible);
				Assert.Equal(120, restored.Columns[1].Width);
				Assert.Equal(HorizontalAlignment.Right, restored.Columns[2].TextAlign);
				Assert.Equal("Name", restored.Columns[1].BindPropertie);
			}

			// The id-only overload returns the saved headers as ColumnHederEx, including the
			// hidden one.
			ArrayList saved = ListViewSave.Read("Orders");
			Assert.Equal(3, saved.Count);
			Assert.Equal("Name", ((ColumnHederEx)saved[1]).Text);
			Assert.False(((ColumnHederEx)saved[1]).Visible);
		}

		[Fact]
		public void Read_WithNothingSavedReturnsFalse()
		{
			using (PixelListView list = new PixelListView("Orders"))
			{
				// With no file present, the list overload returns false and the id-only overload
				// returns null.
				Assert.False(ListViewSave.Read(list, "Orders"));
				Assert.Null(ListViewSave.Read("Orders"));
			}
		}

		[Fact]
		public void HiddenColumnShownAgainReturnsToItsPlace_RaisingRemovedAndAdded()
		{
			using (PixelListView list = Orders())
			{
				object removed = null, added = null;
				// Both events pass the affected column as the sender.
				list.Columns.OnColumnRemoved += delegate(object sender, EventArgs e) { removed = sender; };
				list.Columns.OnColumnAdded += delegate(object sender, EventArgs e) { added = sender; };

				list.Columns[0].Visible = false;
				list.Columns[1].Visible = false;
				// Id was removed first, so the last sender is Name.
				Assert.Same(list.Columns[1], removed);
				Assert.Equal("Total;", Shown(list));

				// Name comes back before Total, and Id later returns to the front. Shown columns
				// regain their original positions, not the order in which they were re-shown.
				list.Columns[1].ColumnMenuItem.PerformClick();
				Assert.Same(list.Columns[1], added);
				Assert.Equal("Name;Total;", Shown(list));
				list.Columns[0].Visible = true;
				Assert.Equal("Id;Name;Total;", Shown(list));
			}
		}

		[Fact]
		public void ListMadeWithoutSaveID_TakesColumns()
		{
			using (PixelListView list = new PixelListView())
			{
				list.AddColumn(new PixelListViewColumnHeder("Id", 40, HorizontalAlignment.Left, "Id"));
				Assert.Equal("Id;", Shown(list));
			}
			// A list built without a save id writes to this default file, so the test removes it.
			File.Delete(Path.Combine(Application.StartupPath, "DefaultListView.xml"));
		}

		[DllImport("libc")] static extern int open(string path, int flags, int mode);
		[DllImport("libc")] static extern int dup(int fd);
		[DllImport("libc")] static extern int dup2(int fd, int fd2);
		[DllImport("libc")] static extern int close(int fd);

		/// <summary>
		/// What native code writes to standard error while the action runs.
		/// </summary>
		static string StandardError(Action action)
		{
			string path = Path.GetTempFileName();
			// dup(2) keeps a copy of the real standard error. dup2 then points descriptor 2 at the
			// temp file, so native writes land there. The finally block restores descriptor 2 even
			// if the action throws.
			int file = open(path, 0x241, 420), saved = dup(2);
			dup2(file, 2);
			try { action(); }
			finally { dup2(saved, 2); close(saved); close(file); }
			string text = File.ReadAllText(path);
			File.Delete(path);
			return text;
		}

		[Fact]
		public void DrawSubitemsImages_SendsLvmSetItemForSubItemsWithColumnAndImage()
		{
			PixelListView list = Orders();
			ListViewItem row = new ListViewItem("1");
			// The expected output shows the two numbers as column and image. "x" is sent for
			// column 2 with image 3, even though it sits at position 1 in the row.
			row.SubItems.Add(new PixelListViewSubItem("x", 2, 3));
			// A sub-item with no column or image produces no message.
			row.SubItems.Add(new PixelListViewSubItem("y"));
			row.SubItems.Add(new PixelListViewSubItem("z", 1, 0));
			list.Items.Add(row);
			using (Form form = UI.Show(list))
			{
				string sent = StandardError(delegate { list.DrawSubitemsImages(row); });
				// One line per qualifying sub-item, in row order.
				Assert.Equal("LVM_SETITEM item=0 subitem=2 image=3 text=x\nLVM_SETITEM item=0 subitem=1 image=0 text=z\n", sent);
			}
		}
	}
}
