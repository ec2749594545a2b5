/*
 * Checks CollapsingControl and CollapsigGroupingControl through their public members and their
 * private arrow label, scroll bar and item area. A panel must switch between its two heights,
 * change the arrow text and report its Top in both events. It must toggle only on a left press of
 * the arrow, and its ControlState must tint its gradient. The group must stack the newest item on
 * top, move the items under one that expands, and close the others under AutoClose. It must also
 * scroll by whole items, grow to fit under AutoSize and select the item last focused.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	public class CollapsingTests
	{
		static Label Arrow(CollapsingControl control)
		{
			return UI.Get<Label>(control, "lblbutton");
		}

		[Fact]
		public void CollapsingControl_ExpandCollapseSwitchHeightAndGlyph_RaiseEventsWithTop_ArrowClickToggles()
		{
			CollapsingControl panel = new CollapsingControl();
			panel.Top = 40;
			int expandedTop = -1, collapsedTop = -1;
			panel.Expanded += delegate(object s, ColapsingEventArgs e) { expandedTop = e.Top; };
			panel.Collapsed += delegate(object s, ColapsingEventArgs e) { collapsedTop = e.Top; };

			panel.Expand();
			Assert.Equal(panel.HeightExpanded, panel.Height);
			Assert.Equal("5", Arrow(panel).Text);
			Assert.True(panel.Opened);
			Assert.Equal(40, expandedTop);

			panel.Collapse();
			Assert.Equal(panel.HeightCollapsed, panel.Height);
			Assert.Equal("6", Arrow(panel).Text);
			Assert.Equal(40, collapsedTop);

			// A right press on the arrow must leave the panel closed; a left press opens it.
			UI.Raise(Arrow(panel), "OnMouseDown", UI.Mouse(MouseButtons.Right));
			Assert.False(panel.Opened);
			UI.Raise(Arrow(panel), "OnMouseDown", UI.Mouse(MouseButtons.Left));
			Assert.True(panel.Opened);
			panel.CollapseExpand();
			Assert.False(panel.Opened);
		}

		[Fact]
		public void CollapsingControl_ClickOnPanelSelectsIt_ControlStateTintsGradient()
		{
			CollapsingControl panel = new CollapsingControl();
			panel.Opened = true;
			using (Form form = UI.Show(panel, new TextBox()))
			{
				UI.Raise(panel, "OnClick", System.EventArgs.Empty);
				// Pending messages run first so that the focus given by the click has taken
				// effect.
				Application.DoEvents();
				Assert.True(panel.Selected);

				Color normal, program;
				// Samples a pixel near the bottom edge, where the state tint shows. Normal must be
				// bluer than red there, and Program redder than blue.
				using (Bitmap bitmap = UI.Draw(panel)) normal = bitmap.GetPixel(100, panel.Height - 4);
				panel.ControlState = ControlStateEnum.Program;
				using (Bitmap bitmap = UI.Draw(panel)) program = bitmap.GetPixel(100, panel.Height - 4);
				Assert.True(program.R > program.B && normal.B > normal.R, normal + " " + program);
			}
		}

		static CollapsigGroupingControl Group(params CollapsingControl[] items)
		{
			CollapsigGroupingControl group = new CollapsigGroupingControl();
			foreach (CollapsingControl item in items) group.AddItem(item);
			return group;
		}

		static CollapsingControl[] Items(int count, bool autoClose = false)
		{
			CollapsingControl[] items = new CollapsingControl[count];
			for (int i = 0; i < count; i++)
			{
				items[i] = new CollapsingControl();
				items[i].AutoClose = autoClose;
			}
			return items;
		}

		[Fact]
		public void Group_StacksNewestOnTop_ExpandingAnItemMovesThoseUnderIt()
		{
			CollapsingControl[] items = Items(3);
			CollapsigGroupingControl group = Group(items);
			using (Form form = UI.Show(group))
			{
				Assert.Equal(3, group.Items.Count);
				// items[2], added last, sits at 0, and each earlier item starts where the one
				// added after it ends.
				Assert.Equal(0, items[2].Top);
				Assert.Equal(items[2].Bottom, items[1].Top);
				Assert.Equal(items[1].Bottom, items[0].Top);

				items[1].Expand();
				Assert.Equal(0, items[2].Top);
				Assert.Equal(items[1].HeightExpanded, items[1].Height);
				Assert.Equal(items[1].Bottom, items[0].Top);

				// With Padding 4 on every item, the next layout, done here by the collapse, leaves
				// a 4-pixel gap between neighbours.
				foreach (CollapsingControl item in items) item.Padding = 4;
				items[1].Collapse();
				Assert.Equal(items[1].Bottom + 4, items[0].Top);

				// Items takes any control, not only a CollapsingControl, and ClearItems empties
				// it.
				group.Items.Add(new Label());
				Assert.Equal(4, group.Items.Count);
				group.ClearItems();
				Assert.Empty(group.Items);
			}
		}

		[Fact]
		public void Group_AutoClose_ExpandingOneCollapsesTheOthersAndStackClosesUp()
		{
			CollapsingControl[] items = Items(3, true);
			CollapsigGroupingControl group = Group(items);
			using (Form form = UI.Show(group))
			{
				items[0].Expand();
				// Under AutoClose, expanding items[2] collapses items[0], and the stack closes up
				// without gaps.
				items[2].Expand();

				Assert.True(items[2].Opened);
				Assert.False(items[0].Opened);
				Assert.False(items[1].Opened);
				Assert.Equal(items[2].Bottom, items[1].Top);
				Assert.Equal(items[1].Bottom, items[0].Top);
			}
		}

		[Fact]
		public void Group_ScrollsByWholeItems_GetItemAtPointGivesOnlyVisibleItems()
		{
			CollapsingControl[] items = Items(5);
			CollapsigGroupingControl group = Group(items);
			group.ItemHeigth = 31;
			using (Form form = UI.Show(group))
			{
				VScrollBar bar = UI.Get<VScrollBar>(group, "contolScrollBar");
				Control area = UI.Get<Control>(group, "groupingControl1");
				// The maximum is the number of items that don't fit: 5 minus the whole 31-pixel
				// rows in the area. For example, an area 100 high fits 3, giving a maximum of 2.
				Assert.Equal(5 - area.Height / 31, bar.Maximum);

				// Scrolled by one item, the top row belongs to items[3], since items[4] is on top.
				// A point above the area gives null.
				bar.Value = 1;
				Assert.Same(items[3], group.GetItemAtPoint(area.PointToScreen(new Point(10, 5))));
				Assert.Null(group.GetItemAtPoint(area.PointToScreen(new Point(10, -5))));

				// An item height of 0 must be refused with exactly System.Exception.
				Assert.Throws<System.Exception>(delegate { group.ItemHeigth = 0; });
			}
		}

		[Fact]
		public void Group_AutoSizeGrowsToFitItemsAndHidesScrollBar()
		{
			CollapsigGroupingControl group = new CollapsigGroupingControl();
			group.AutoSize = true;
			CollapsingControl[] items = Items(3);
			foreach (CollapsingControl item in items) group.AddItem(item);
			using (Form form = UI.Show(group))
			{
				Assert.False(UI.Get<VScrollBar>(group, "contolScrollBar").Visible);
				// Expected height is three item heights plus the top and bottom GroupingPadding
				// plus 5. For example, items 25 high with padding 3 and 3 give 75 + 6 + 5 = 86.
				Assert.Equal(3 * items[0].Height + group.GroupingPadding.Top + group.GroupingPadding.Bottom + 5, group.Height);
			}
		}

		[Fact]
		public void Group_SelectedItemIsTheItemLastFocused()
		{
			CollapsingControl[] items = Items(2);
			CollapsigGroupingControl group = Group(items);
			using (Form form = UI.Show(group))
			{
				// Clicking items[1] and then items[0] must leave only items[0] selected.
				UI.Raise(items[1], "OnClick", System.EventArgs.Empty);
				UI.Raise(items[0], "OnClick", System.EventArgs.Empty);
				Application.DoEvents();
				Assert.Same(items[0], group.SelectedItem);
				Assert.True(items[0].Selected);
				Assert.False(items[1].Selected);
			}
		}
	}
}
