/*
 * Checks CDraginControlManager with Pane, a minimal IDragingControl that counts its refreshes.
 * Each test manager gets a unique SaveID and is disposed at the end, which writes its tab-order
 * file; that file is then deleted. The tests cover restoring a saved order, taking a panel dropped
 * from another manager, and removing tabs by index, by panel or by the panel itself. They also
 * cover HideWhenEmpty, refreshing panels on selection and tab icons from the manager's ImageList.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	/// <summary>
	/// A caller's own panel, as a program hands it to CDraginControlManager.
	/// </summary>
	class Pane : UserControl, IDragingControl
	{
		string m_Titel;
		public int Refreshes;
		public Pane(string titel) { m_Titel = titel; ImageIndex = -1; }
		public string Titel { get { return m_Titel; } }
		public int ImageIndex { get; set; }
		public bool CanDrag { get { return true; } }
		public void RefreshControl() { Refreshes++; }
		public void RemoveFromParent() { if (OnRemoveFromParent != null) OnRemoveFromParent(this, EventArgs.Empty); }
		public event EventHandler OnRemoveFromParent;
	}

	public class DraginControlManagerTests : IDisposable
	{
		readonly System.Collections.Generic.List<CDraginControlManager> m_Managers = new System.Collections.Generic.List<CDraginControlManager>();

		/// <summary>
		/// Disposing saves each manager's tab order; the files are removed after it.
		/// </summary>
		public void Dispose()
		{
			foreach (CDraginControlManager manager in m_Managers)
			{
				manager.Dispose();
				// Rebuilds the file name the manager writes: base directory, SaveID, underscore,
				// title, ".xml".
				File.Delete(AppDomain.CurrentDomain.BaseDirectory + manager.SaveID + "_" + manager.TitleText + ".xml");
			}
		}

		CDraginControlManager Manager(string title, params Pane[] panes)
		{
			// A fresh GUID keeps one test's saved order from being read by another test.
			CDraginControlManager manager = new CDraginControlManager("Test" + Guid.NewGuid().ToString("N"));
			m_Managers.Add(manager);
			manager.TitleText = title;
			foreach (Pane pane in panes) manager.AddIDragingControl(pane);
			return manager;
		}

		static TabControl Tabs(CDraginControlManager manager)
		{
			return UI.Get<TabControl>(manager, "tabControl");
		}

		static string Order(CDraginControlManager manager)
		{
			return string.Join(",", Tabs(manager).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
		}

		[Fact]
		public void Manager_RestoresSavedTabOrder_AndTakesAPanelDroppedFromAnother()
		{
			CDraginControlManager first = Manager("Left", new Pane("c"), new Pane("a"), new Pane("b"));
			string file = AppDomain.CurrentDomain.BaseDirectory + first.SaveID + "_Left.xml";
			// Disposing writes the order c,a,b. The next manager reuses that SaveID and title, so
			// its tabs come back as c,a,b even though they are added as a,b,c.
			first.Dispose();
			Assert.True(File.Exists(file));

			CDraginControlManager left = new CDraginControlManager(first.SaveID);
			m_Managers.Add(left);
			left.TitleText = "Left";
			Pane a = new Pane("a");
			left.AddIDragingControl(a);
			left.AddIDragingControl(new Pane("b"));
			left.AddIDragingControl(new Pane("c"));
			CDraginControlManager right = Manager("Right", new Pane("d"));
			right.Left = 450;

			using (Form form = UI.Show(left, right))
			{
				Assert.Equal("c,a,b", Order(left));

				DataObject data = new DataObject(a);
				Point outsideTabs = right.PointToScreen(new Point(200, 200));
				// keyState 8 is the Ctrl key, as in a Ctrl drag. The drop point is inside right
				// but away from its tabs. Entering must allow Move, and the drop must move a to
				// the end of right's tabs and out of left.
				DragEventArgs drag = new DragEventArgs(data, 8, outsideTabs.X, outsideTabs.Y, DragDropEffects.All, DragDropEffects.None);
				UI.Raise(right, "OnDragEnter", drag);
				Assert.Equal(DragDropEffects.Move, drag.Effect & DragDropEffects.Move);
				UI.Raise(right, "OnDragDrop", drag);

				Assert.Equal("d,a", Order(right));
				Assert.Equal("c,b", Order(left));
			}
		}

		[Fact]
		public void RemoveIDragingControl_ByIndexRemovesTabAndReturnsItsPanel()
		{
			Pane b = new Pane("b");
			CDraginControlManager manager = Manager("T", new Pane("a"), b, new Pane("c"));

			Assert.Same(b, manager.RemoveIDragingControl(1));
			Assert.Equal("a,c", Order(manager));
			// An index past the last tab returns null and leaves the tabs unchanged.
			Assert.Null(manager.RemoveIDragingControl(5));
			Assert.Equal("a,c", Order(manager));
		}

		[Fact]
		public void PanelRemovingItself_RemovesTab_AndHideWhenEmptyHidesManagerAfterLastTab()
		{
			Pane a = new Pane("a"), b = new Pane("b");
			CDraginControlManager manager = Manager("T", a, b);
			manager.HideWhenEmpty = true;
			using (Form form = UI.Show(manager))
			{
				// A panel removing itself takes its tab away. With one tab left the manager stays
				// visible; removing the last tab hides it because of HideWhenEmpty.
				a.RemoveFromParent();
				Assert.Equal("b", Order(manager));
				Assert.True(manager.Visible);

				manager.RemoveIDragingControl(b);
				Assert.False(manager.Visible);
			}
		}

		[Fact]
		public void SelectTabAndRefreshAll_CallPanelsRefreshControl()
		{
			Pane a = new Pane("a"), b = new Pane("b");
			CDraginControlManager manager = Manager("T", a, b);
			using (Form form = UI.Show(manager))
			{
				int before = a.Refreshes;
				// Selecting a's tab calls a's RefreshControl once. RefreshAllIDragingControls then
				// calls each panel once more.
				manager.SelectTab("a");
				Assert.Same(a.Parent, Tabs(manager).SelectedTab);
				Assert.Equal(before + 1, a.Refreshes);

				int beforeB = b.Refreshes;
				manager.RefreshAllIDragingControls();
				Assert.Equal(before + 2, a.Refreshes);
				Assert.Equal(beforeB + 1, b.Refreshes);
			}
		}

		[Fact]
		public void AddWithImageIndex_GivesTabItsIcon_FromManagersImageList()
		{
			ImageList images = new ImageList();
			images.Images.Add(new Bitmap(16, 16));
			images.Images.Add(new Bitmap(16, 16));
			CDraginControlManager manager = Manager("T");
			manager.ImageList = images;
			// The tab gets index 1 in the manager's ImageList, which is handed on to the inner tab
			// control.
			manager.AddIDragingControl(new Pane("a"), 1);

			Assert.Same(images, Tabs(manager).ImageList);
			Assert.Equal(1, Tabs(manager).TabPages[0].ImageIndex);
		}
	}
}
