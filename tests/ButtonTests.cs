/*
 * Checks the gradient buttons through m_Pressed, the flag that decides their pressed look. CButton
 * must look pressed while held or while Enter is down, stay pressed only while a left drag is
 * inside its bounds, click once on release and close its dialog with its DialogResult. CCheckBox
 * must toggle only on a left click, raise CheckStateChanged on every assignment and paint at zero
 * size.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	public class ButtonTests
	{
		[Fact]
		public void CButton_HeldLooksPressed_ReleaseClicksAndClosesDialogWithItsResult()
		{
			DialogResult result;
			bool held = false, releasedLook = true;
			int clicks = 0;
			using (Form form = new Form())
			{
				CButton button = new CButton();
				button.DialogResult = DialogResult.OK;
				form.Controls.Add(button);
				form.AcceptButton = button;
				button.Click += delegate { clicks++; };

				// The button is the AcceptButton with DialogResult OK, so the release that clicks
				// it must also end the dialog with OK.
				result = UI.Dialog(form, delegate
				{
					UI.Send(button, UI.WM_LBUTTONDOWN, UI.MK_LBUTTON);
					held = UI.Get<bool>(button, "m_Pressed");
					UI.Send(button, UI.WM_LBUTTONUP, 0);
					releasedLook = UI.Get<bool>(button, "m_Pressed");
				});
			}

			Assert.True(held);
			Assert.False(releasedLook);
			Assert.Equal(1, clicks);
			Assert.Equal(DialogResult.OK, result);
		}

		[Fact]
		public void CButton_EnterLooksPressedUntilKeyUp_DragOutsideReleasesLook()
		{
			CButton button = new CButton();
			button.Size = new System.Drawing.Size(100, 30);

			UI.Raise(button, "OnKeyPress", new KeyPressEventArgs((char)Keys.Enter));
			Assert.True(UI.Get<bool>(button, "m_Pressed"));
			UI.Raise(button, "OnKeyUp", new KeyEventArgs(Keys.Enter));
			Assert.False(UI.Get<bool>(button, "m_Pressed"));

			// x 50 lies inside the 100-pixel-wide button and x 150 lies outside it, so dragging
			// out with the left button held drops the pressed look.
			UI.Raise(button, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 50, 15, 0));
			Assert.True(UI.Get<bool>(button, "m_Pressed"));
			UI.Raise(button, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 15, 0));
			Assert.False(UI.Get<bool>(button, "m_Pressed"));
		}

		static Bitmap Paint(CButtonBase button, Rectangle clip)
		{
			Bitmap bitmap = new Bitmap(100, 30);
			using (Graphics g = Graphics.FromImage(bitmap))
				UI.Raise(button, "OnPaint", new PaintEventArgs(g, clip));
			return bitmap;
		}

		[Fact]
		public void CButton_ImageFillsTheButtonWhenOnlyAPartIsRepainted()
		{
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
			CButton button = new CButton();
			button.Size = new Size(100, 30);
			button.Image = red;
			// Only a 10x10 corner is in the clip, yet the centre pixel (50, 15) must be red: the
			// image is drawn across the whole button.
			using (Bitmap painted = Paint(button, new Rectangle(0, 0, 10, 10)))
				Assert.Equal(Color.Red.ToArgb(), painted.GetPixel(50, 15).ToArgb());
		}

		[Fact]
		public void CCheckBox_LeftClickToggles_OtherButtonDoesNothing_EveryAssignmentRaisesChange()
		{
			CCheckBox box = new CCheckBox();
			int clicks = 0, changes = 0;
			box.Click += delegate { clicks++; };
			box.CheckStateChanged += delegate { changes++; };

			UI.Raise(box, "OnMouseDown", UI.Mouse(MouseButtons.Left));
			UI.Raise(box, "OnClick", System.EventArgs.Empty);
			Assert.True(box.Checked);

			// A right-button press before the click must leave Checked as it is and must not raise
			// Click.
			UI.Raise(box, "OnMouseDown", UI.Mouse(MouseButtons.Right));
			UI.Raise(box, "OnClick", System.EventArgs.Empty);
			Assert.True(box.Checked);
			Assert.Equal(1, clicks);

			// Assigning true to a box that is already checked still counts, giving two changes:
			// one from the click and one from this line.
			box.Checked = true;
			Assert.Equal(2, changes);

			// Painting at zero size must not throw.
			box.Size = new Size(0, 0);
			Paint(box, new Rectangle(0, 0, 100, 30)).Dispose();
		}
	}
}
