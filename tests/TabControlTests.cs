/*
 * Paints single tabs of the two owner-drawn tab controls into bitmaps by raising OnDrawItem with a
 * 100×24 rectangle, then samples pixels. The selected tab (index 0) must use SelctedItemColor and
 * the other tab ItemBackColor. Color3DTabControl must also draw the tab image in grey on the tab
 * that is not selected.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	public class TabControlTests
	{
		static TabControl Tabs(TabControl tabs)
		{
			tabs.TabPages.Add(new TabPage("First"));
			tabs.TabPages.Add(new TabPage("Second"));
			return tabs;
		}

		static Bitmap DrawTab(TabControl tabs, int index)
		{
			// The bitmap matches the drawing rectangle, so pixel coordinates are tab coordinates.
			Bitmap bitmap = new Bitmap(100, 24);
			using (Graphics g = Graphics.FromImage(bitmap))
				UI.Raise(tabs, "OnDrawItem", new DrawItemEventArgs(g, tabs.Font, new Rectangle(0, 0, 100, 24), index, DrawItemState.None));
			return bitmap;
		}

		[Fact]
		public void Color3DTabControl_DrawsGradientTabs_IconGreyedOnTabsNotSelected()
		{
			Color3DTabControl tabs = new Color3DTabControl();
			tabs.SelctedItemColor = Color.Yellow;
			tabs.ItemBackColor = Color.Blue;
			ImageList images = new ImageList();
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
			images.Images.Add(red);
			tabs.ImageList = images;
			Tabs(tabs);
			// Both pages use the same red image, so selection is the only difference between them.
			tabs.TabPages[0].ImageIndex = 0;
			tabs.TabPages[1].ImageIndex = 0;

			using (Form form = UI.Show(tabs))
			using (Bitmap selected = DrawTab(tabs, 0))
			using (Bitmap other = DrawTab(tabs, 1))
			{
				Color selectedBack = selected.GetPixel(90, 0), otherBack = other.GetPixel(90, 0);
				// The 3D tabs are gradients, so only the dominant channels are checked: yellow has
				// high red and green with low blue, and blue has high blue with low red.
				Assert.True(selectedBack.R > 200 && selectedBack.G > 200 && selectedBack.B < 80, selectedBack.ToString());
				Assert.True(otherBack.B > 200 && otherBack.R < 80, otherBack.ToString());

				// Point (10,10) lies inside the 16×16 image. The selected tab draws it unchanged;
				// the other tab must have equal channels, which means grey.
				Color icon = selected.GetPixel(10, 10), greyed = other.GetPixel(10, 10);
				Assert.Equal(Color.Red.ToArgb(), icon.ToArgb());
				Assert.True(greyed.R == greyed.G && greyed.G == greyed.B, greyed.ToString());
			}
		}

		[Fact]
		public void ColorTabControl_DrawsSelectedAndOtherTabsInTheirFlatColours()
		{
			ColorTabControl tabs = new ColorTabControl();
			tabs.SelctedItemColor = Color.Yellow;
			tabs.ItemBackColor = Color.Blue;
			Tabs(tabs);

			using (Form form = UI.Show(tabs))
			using (Bitmap selected = DrawTab(tabs, 0))
			using (Bitmap other = DrawTab(tabs, 1))
			{
				// The flat tabs fill with the exact colour, so an exact match is expected at
				// (2,1).
				Assert.Equal(Color.Yellow.ToArgb(), selected.GetPixel(2, 1).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), other.GetPixel(2, 1).ToArgb());
			}
		}
	}
}
