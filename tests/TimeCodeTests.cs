/*
 * Exercises TimeCodeControl, which shows a time in seconds across four text boxes (hours, minutes,
 * seconds, frames), and TimeCodeLabel. The tests use 25 frames per second unless MaxFrames is
 * changed. Typing, leaving a box and turning the mouse wheel are simulated through the protected
 * On... methods. Leaving reads the boxes back into TimeCode, and a wheel step raises
 * OnTimeCodeChange.
 */
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	public class TimeCodeTests
	{
		static TextBox Box(TimeCodeControl control, string name)
		{
			return (TextBox)control.Controls[name];
		}

		static string Boxes(TimeCodeControl control)
		{
			return Box(control, "textHur").Text + ":" + Box(control, "textMin").Text + ":" + Box(control, "textSec").Text + ":" + Box(control, "textFrm").Text;
		}

		static bool Typed(TextBox box, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			UI.Raise(box, "OnKeyPress", e);
			// The key counts as accepted only if the handler left Handled false.
			return !e.Handled;
		}

		[Fact]
		public void TimeCodeControl_ShowsParts_TakesDigits_LeaveReadsBoxesBack_WheelStepsAndRaisesChange()
		{
			TimeCodeControl control = new TimeCodeControl();
			control.ReadOnly = false;
			double changed = -1;
			control.OnTimeCodeChange += delegate(object sender, TimeCodeEventArgs e) { changed = e.TimeCode; };
			using (Form form = UI.Show(control))
			{
				control.TimeCode = 3725.48;
				// 3725 seconds is 3600 + 120 + 5, and 0.48 × 25 gives 12 frames.
				Assert.Equal("01:02:05:12", Boxes(control));

				Assert.True(Typed(Box(control, "textMin"), '7'));
				Assert.False(Typed(Box(control, "textMin"), 'x'));
				Box(control, "textMin").Text = "10";
				Box(control, "textSec").Text = "";
				// On leave, all boxes are read back and the empty seconds box counts as 0. That
				// gives 3600 + 600 + 12/25 = 4200.48.
				UI.Raise(Box(control, "textSec"), "OnLeave", System.EventArgs.Empty);
				Assert.Equal("01:10:00:12", Boxes(control));
				Assert.Equal(4200.48, control.TimeCode, 6);

				// A delta of +120 adds one frame, or 1/25 second, giving 4200.52.
				UI.Raise(Box(control, "textFrm"), "OnMouseWheel", UI.Mouse(MouseButtons.None, 120));
				Assert.Equal("01:10:00:13", Boxes(control));
				Assert.Equal(4200.52, changed, 6);
			}
		}

		[Fact]
		public void TimeCodeControl_ReadOnlyIgnoresKeysAndWheel()
		{
			TimeCodeControl control = new TimeCodeControl();
			control.ReadOnly = false;
			control.ReadOnly = true;
			using (Form form = UI.Show(control))
			{
				control.TimeCode = 61;
				Assert.False(Typed(Box(control, "textSec"), '5'));
				// In read-only mode, neither the key nor the wheel changes 00:01:01:00.
				UI.Raise(Box(control, "textSec"), "OnMouseWheel", UI.Mouse(MouseButtons.None, 120));
				Assert.Equal("00:01:01:00", Boxes(control));
			}
		}

		[Fact]
		public void TimeCodeControl_NegativeTimeShowsMinusInHours_WheelBelowZeroStopsAtZero()
		{
			TimeCodeControl control = new TimeCodeControl();
			control.ReadOnly = false;
			control.TimeCode = -3600;
			Assert.Equal("-01:00:00:00", Boxes(control));
			// Leaving a box re-reads "-01", and the minus sign survives the round trip back to
			// -3600.
			UI.Raise(Box(control, "textMin"), "OnLeave", System.EventArgs.Empty);
			Assert.Equal(-3600, control.TimeCode);
			Assert.Equal("-01:00:00:00", Boxes(control));

			control.TimeCode = 0;
			// Stepping down from 0 stays at 0.
			UI.Raise(Box(control, "textMin"), "OnMouseWheel", UI.Mouse(MouseButtons.None, -120));
			Assert.Equal(0, control.TimeCode);
		}

		[Fact]
		public void TimeCodeControl_MaxFramesIsEachControlsOwn_WheelStepsOneFrameAt30()
		{
			TimeCodeControl thirty = new TimeCodeControl(), other = new TimeCodeControl();
			thirty.ReadOnly = false;
			// MaxFrames is set on this control only. The other control still shows 0.48 seconds as
			// 12 frames, the 25-per-second result.
			thirty.MaxFrames = 30;
			UI.Raise(Box(thirty, "textFrm"), "OnMouseWheel", UI.Mouse(MouseButtons.None, 120));
			Assert.Equal("00:00:00:01", Boxes(thirty));

			other.TimeCode = 0.48;
			Assert.Equal("00:00:00:12", Boxes(other));
		}

		[Fact]
		public void TimeCodeLabel_ShowsTimeCode_StaticConversionsGoBothWays()
		{
			TimeCodeLabel label = new TimeCodeLabel();
			// A new label shows zero before any time is set.
			Assert.Equal("00:00:00:00", label.Text);
			label.TimeCode = 3725.48;
			Assert.Equal("01:02:05:12", label.Text);

			Assert.Equal("-01:02:05:12", TimeCodeControl.TimeCodeToString(-3725.48));
			// StringToTimeCode takes the four parts in the order hours, minutes, seconds, frames.
			Assert.Equal(3725.48, TimeCodeControl.StringToTimeCode(new[] { "01", "02", "05", "12" }), 6);
		}
	}
}
