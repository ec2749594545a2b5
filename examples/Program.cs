/*
 * Builds a demo window that puts the library's controls on four tabs of a ColorTabControl: a group
 * of collapsing panels, two tab managers whose note panels can be dragged between them, a list
 * view whose columns can be shown or hidden, and a time code editor with gradient buttons. The
 * list's column events drive Fill, which rebuilds the rows from the Rows table using each column's
 * ColumnID. A header click picks a sorter by that same ID. The Settings button opens the
 * configuration dialog with a NamePage, and the form's title takes the saved name only when the
 * dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QualeNia;
using QualeNia.PixelListViewControls;

namespace QualeNia.Example
{
	/// <summary>
	/// A panel for the tab managers; Ctrl+left drag its tab to the other manager.
	/// </summary>
	class NotePanel : UserControl, IDragingControl
	{
		private string m_Titel;
		private Label m_Label = new Label();

		public NotePanel(string titel)
		{
			m_Titel = titel;
			// -1 is the framework's "no image" index, so the tab has no icon until the manager is
			// given one.
			ImageIndex = -1;
			m_Label.Dock = DockStyle.Fill;
			m_Label.Text = titel;
			Controls.Add(m_Label);
		}

		public string Titel { get { return m_Titel; } }
		public int ImageIndex { get; set; }
		public bool CanDrag { get { return true; } }
		/// <summary>
		/// The manager calls this when the tab is selected, so the label shows the time the panel
		/// was last shown.
		/// </summary>
		public void RefreshControl() { m_Label.Text = m_Titel + ", shown at " + DateTime.Now.ToLongTimeString(); }
		/// <summary>
		/// Only raises the event; the subscribed manager then removes the tab.
		/// </summary>
		public void RemoveFromParent() { if (OnRemoveFromParent != null) OnRemoveFromParent(this, EventArgs.Empty); }
		public event EventHandler OnRemoveFromParent;
	}

	/// <summary>
	/// A settings page that keeps a name and refuses an empty one.
	/// </summary>
	class NamePage : ConfigControl
	{
		private TextBox m_Box = new TextBox();
		public string SavedName;

		public NamePage(string name)
		{
			SavedName = name;
			m_Box.Text = name;
			m_Box.Dock = DockStyle.Top;
			Controls.Add(m_Box);
		}

		public override bool Save()
		{
			// A name that is empty or only white space is refused and SavedName stays as it was.
			// Any other text is kept as typed, without trimming.
			if (m_Box.Text.Trim().Length == 0) return false;
			SavedName = m_Box.Text;
			return true;
		}
	}

	class MainForm : Form
	{
		private PixelListView m_List = new PixelListView("ExampleList");
		/// <summary>
		/// Direction for the next header click. It flips after every click, whatever column was
		/// clicked.
		/// </summary>
		private bool m_Ascending = true;
		private string m_Name = "Example";

		public MainForm()
		{
			Text = "QualeNia example";
			Size = new Size(760, 520);
			ColorTabControl tabs = new ColorTabControl();
			tabs.Dock = DockStyle.Fill;
			tabs.TabPages.Add(Page("Panels", Panels()));
			tabs.TabPages.Add(Page("Tabs", Managers()));
			tabs.TabPages.Add(Page("List", List()));
			tabs.TabPages.Add(Page("Time and buttons", TimeAndButtons()));
			Controls.Add(tabs);
		}

		static TabPage Page(string text, params Control[] controls)
		{
			TabPage page = new TabPage(text);
			page.Controls.AddRange(controls);
			return page;
		}

		static Control Panels()
		{
			CollapsigGroupingControl group = new CollapsigGroupingControl();
			group.Location = new Point(10, 10);
			group.Width = 420;
			group.HeightExpanded = 400;
			// One item is added per state, in this order. The group stacks the newest item on top,
			// so Normal shows first.
			foreach (ControlStateEnum state in new ControlStateEnum[] { ControlStateEnum.Program, ControlStateEnum.Next, ControlStateEnum.Normal })
			{
				CollapsingControl item = new CollapsingControl();
				item.ControlState = state;
				group.AddItem(item);
			}
			return group;
		}

		static Control[] Managers()
		{
			// Both managers share the save key "Example". Tab order is saved under the key plus
			// the title, so Left and Right keep separate files.
			CDraginControlManager left = new CDraginControlManager("Example");
			CDraginControlManager right = new CDraginControlManager("Example");
			left.TitleText = "Left";
			right.TitleText = "Right";
			left.Dock = DockStyle.Left;
			left.Width = 360;
			right.Dock = DockStyle.Fill;
			left.AddIDragingControl(new NotePanel("One"));
			left.AddIDragingControl(new NotePanel("Two"));
			right.AddIDragingControl(new NotePanel("Three"));
			right.AddIDragingControl(new NotePanel("Four"));
			// The Fill-docked manager comes first so that WinForms docks it last, into the space
			// the left manager leaves.
			return new Control[] { right, left };
		}

		static readonly string[][] Rows =
		{
			new string[] { "intro", "12", "01:10:00" },
			new string[] { "news", "7", "02:00:00" },
			new string[] { "weather", "30", "01:45:00" },
			new string[] { "sport", "3", "03:00:00" }
		};

		Control List()
		{
			m_List.Dock = DockStyle.Fill;
			m_List.SmallImageList = new ImageList();
			m_List.SmallImageList.Images.Add(new Bitmap(16, 16));
			m_List.SmallImageList.Images.Add(new Bitmap(16, 16));
			// Subscribed before any columns exist. Each later show or hide from the column context
			// menu raises these events and rebuilds the rows.
			m_List.Columns.OnColumnAdded += new EventHandler(Fill);
			m_List.Columns.OnColumnRemoved += new EventHandler(Fill);
			// Only when Read reports false are the three default columns added. They are added in
			// this order to match the fields of each Rows entry.
			if (!ListViewSave.Read(m_List, "ExampleList"))
			{
				m_List.AddColumn(new PixelListViewColumnHeder("Name", 160, HorizontalAlignment.Left, "Name"));
				m_List.AddColumn(new PixelListViewColumnHeder("Size", 80, HorizontalAlignment.Right, "Size"));
				m_List.AddColumn(new PixelListViewColumnHeder("Time", 100, HorizontalAlignment.Left, "Time"));
			}
			m_List.ColumnClick += new ColumnClickEventHandler(List_ColumnClick);
			// Mono shows no header for a list view whose handle was made before it had a parent, as
			// PixelListView's is: setting the style again once it is shown brings the header.
			m_List.VisibleChanged += delegate
			{
				m_List.HeaderStyle = ColumnHeaderStyle.None;
				m_List.HeaderStyle = ColumnHeaderStyle.Clickable;
			};
			return m_List;
		}

		/// <summary>
		/// Fills the rows with the shown columns, each from its data column (its ColumnID).
		/// </summary>
		private void Fill(object sender, EventArgs e)
		{
			// Dropping the sorter first keeps the rebuilt rows in Rows order instead of having
			// them sorted as they are added.
			m_List.ListViewItemSorter = null;
			m_List.Items.Clear();
			foreach (string[] row in Rows)
			{
				ListViewItem item = new ListViewItem();
				// Goes through the list view's own columns, which are only the shown ones, in
				// display order, so subitems line up with the headers. ColumnID picks the field
				// from the row.
				foreach (PixelListViewColumnHeder column in ((ListView)m_List).Columns)
				{
					// Column 0 takes the item text; the others become subitems. The sport row's
					// Time field gets image 1 and every other field gets -1. For example, with
					// Size hidden the sport row has text "sport" and one subitem "03:00:00" with
					// image 1.
					if (column.Index == 0) item.Text = row[column.ColumnID];
					else item.SubItems.Add(new PixelListViewSubItem(row[column.ColumnID], column.Index, row[0] == "sport" && column.ColumnID == 2 ? 1 : -1));
				}
				m_List.Items.Add(item);
				m_List.DrawSubitemsImages(item);
			}
		}

		private void List_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// e.Column is a display position, so the data column comes from the header at that
			// position. For example, with Size hidden, clicking column 1 hits Time (ID 2) and
			// sorts by time.
			int data = ((PixelListViewColumnHeder)((ListView)m_List).Columns[e.Column]).ColumnID;
			ListViewTextSort sorter;
			if (data == 1) sorter = new ListViewDoubleSort(e.Column, m_Ascending);
			else if (data == 2) sorter = new ListViewTimeSort(e.Column, m_Ascending);
			else sorter = new ListViewTextSort(e.Column, m_Ascending);
			m_Ascending = !m_Ascending;
			m_List.ListViewItemSorter = sorter;
			m_List.Sort();
			sorter.DrawBackGround(e.Column, m_List);
		}

		Control[] TimeAndButtons()
		{
			TimeCodeControl timeCode = new TimeCodeControl();
			timeCode.ReadOnly = false;
			timeCode.Location = new Point(20, 20);
			TimeCodeLabel label = new TimeCodeLabel();
			label.Location = new Point(20, 50);
			label.Size = new Size(120, 20);
			// The label follows each change made in the editable time code control.
			timeCode.OnTimeCodeChange += delegate(object sender, TimeCodeEventArgs e) { label.TimeCode = e.TimeCode; };

			CCheckBox loop = new CCheckBox();
			loop.Text = "Loop";
			loop.Bounds = new Rectangle(20, 90, 100, 30);
			CButton settings = new CButton();
			settings.Text = "Settings...";
			settings.Bounds = new Rectangle(130, 90, 100, 30);
			settings.Click += new EventHandler(Settings_Click);
			return new Control[] { timeCode, label, loop, settings };
		}

		private void Settings_Click(object sender, EventArgs e)
		{
			using (frmGlobalConfig dialog = new frmGlobalConfig())
			{
				NamePage page = new NamePage(m_Name);
				dialog.AddTabPage("General", page);
				// The dialog's OK closes only after every page's Save accepts, so a blank name
				// keeps it open. Cancel leaves m_Name as it was.
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_Name = page.SavedName;
					Text = "QualeNia example: " + m_Name;
				}
			}
		}

		/// <summary>
		/// WinForms needs a single-threaded apartment for OLE drag and drop, which the tab managers
		/// use.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
