/*
 * Checks the FUNCTIONS helpers. The time expectations fit 25 frames a second: 12.37 s snaps down
 * to frame 9, that is 12.36 s.
 */
using Xunit;

namespace QualeNia.Tests
{
	public class FunctionsTests
	{
		[Fact]
		public void Functions_SnapFormatAndCleanFileNames()
		{
			Assert.Equal(12.36, FUNCTIONS.DoubleToTCDouble(12.37), 6);
			Assert.Equal("01:02:05:10", FUNCTIONS.TimeCodeToString(3725.40));
			// The dot is replaced too.
			Assert.Equal("a_b_c_d_txt", FUNCTIONS.ReplaceInvalidFileChars("a|b/c:d.txt"));
		}

		[Fact]
		public void TimeCodeToString_NegativeTimeGetsLeadingMinus()
		{
			Assert.Equal("-00:00:01:05", FUNCTIONS.TimeCodeToString(-1.2));
		}

		[Fact]
		public void ReplaceInvalidFileChars_EmptyOrNullGivesEmpty()
		{
			Assert.Equal("", FUNCTIONS.ReplaceInvalidFileChars(""));
			Assert.Equal("", FUNCTIONS.ReplaceInvalidFileChars(null));
		}
	}
}
