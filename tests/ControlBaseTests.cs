/*
 * Checks CControlBase's border styles by masking the window style bits its CreateParams sets,
 * along with its TimeToString format and TitleControl's painting and layout. Each style must set
 * only its own bit: Raised3D gives WS_EX_DLGMODALFRAME, Sunken3D WS_EX_CLIENTEDGE, FixedSingle
 * WS_BORDER, Sizeable3D WS_THICKFRAME and None no bit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvtaDor.Controls;
using Xunit;

namespace QualeNia.Tests
{
	public class ControlBaseTests
	{
		const int WS_EX_CLIENTEDGE = 0x200, WS_EX_DLGMODALFRAME = 0x1, WS_BORDER = 0x800000, WS_THICKFRAME = 0x40000;

		static int Bits(CControlBase control)
		{
			CreateParams cp = UI.Get<CreateParams>(control, "CreateParams");
			// Keeps only the four border bits, from both ExStyle and Style, so other style bits
			// don't affect the comparison.
			return (cp.ExStyle & (WS_EX_CLIENTEDGE | WS_EX_DLGMODALFRAME)) | (cp.Style & (WS_BORDER | WS_THICKFRAME));
		}

		[Fact]
		public void CControlBase_StartsRaised3D_BorderStyleSetsWindowStyle_TimeToString()
		{
			CControlBase control = new CControlBase();
			Assert.Equal(EBorderStyle.Raised3D, control.BorderStyle);
			Assert.Equal(WS_EX_DLGMODALFRAME, Bits(control));

			control.BorderStyle = EBorderStyle.Sunken3D;
			Assert.Equal(WS_EX_CLIENTEDGE, Bits(control));

			// 3725.48 s is 1 h 2 min 5 s, and frame 12 from 0.48 s matches 25 frames a second.
			Assert.Equal("01:02:05:12", CControlBase.TimeToString(3725.48));
		}

		[Theory]
		[InlineData(EBorderStyle.None, 0)]
		[InlineData(EBorderStyle.FixedSingle, WS_BORDER)]
		[InlineData(EBorderStyle.Sizeable3D, WS_THICKFRAME)]
		public void CControlBase_EachBorderStyleLeavesOnlyItsOwnBit(EBorderStyle style, int bits)
		{
			CControlBase control = new CControlBase();
			// Starting from Sunken3D checks that changing the style clears the client-edge bit.
			control.BorderStyle = EBorderStyle.Sunken3D;
			control.BorderStyle = style;
			Assert.Equal(bits, Bits(control));
		}

		[Fact]
		public void CControlBase_BorderStyleOutsideTheEnumThrows()
		{
			CControlBase control = new CControlBase();
			Assert.Throws<InvalidEnumArgumentException>(delegate { control.BorderStyle = (EBorderStyle)99; });
		}

		[Fact]
		public void TitleControl_PaintsTitleInColor1_DockedChildFillsSpaceUnderTitle()
		{
			TitleControl title = new TitleControl();
			title.Size = new Size(200, 150);
			title.TitleText = "Orders";
			title.Color1 = Color.Red;
			title.Color2 = Color.Blue;
			Panel child = new Panel();
			child.Dock = DockStyle.Fill;
			title.Controls.Add(child);

			using (Form form = UI.Show(title))
			{
				Label label = UI.Get<Label>(title, "lblTitle");
				Assert.Equal("Orders", label.Text);
				Assert.Equal(label.Bottom, child.Top);
				Assert.Equal(title.ClientSize.Height, child.Bottom);
				using (Bitmap bitmap = UI.Draw(label))
				{
					// A pixel at the top of the title label must be strongly red, the Color1 end
					// of its gradient.
					Color top = bitmap.GetPixel(150, 0);
					Assert.True(top.R > 200 && top.B < 60, top.ToString());
				}
			}
		}
	}
}
