/*
 * Checks frmGlobalConfig with Page, a settings page whose Save counts its calls and returns
 * Accept. OK must call Save on every page and close only once all of them accept. Cancel must
 * close without saving.
 */
using System.Windows.Forms;
using Xunit;

namespace QualeNia.Tests
{
	/// <summary>
	/// A caller's settings page.
	/// </summary>
	class Page : ConfigControl
	{
		public bool Accept;
		public int Saves;
		public override bool Save() { Saves++; return Accept; }
	}

	public class GlobalConfigTests
	{
		[Fact]
		public void Ok_SavesEveryPage_ClosesOnlyWhenAllSaved()
		{
			frmGlobalConfig dialog = new frmGlobalConfig();
			Page good = new Page(), bad = new Page();
			good.Accept = true;
			dialog.AddTabPage("General", good);
			dialog.AddTabPage("Paths", bad);
			bool openAfterRefusal = false;

			// The first OK is refused by bad, so the dialog stays open. The second OK saves both
			// pages again, giving two saves each and the result OK.
			DialogResult result = UI.Dialog(dialog,
				delegate { ((Button)dialog.AcceptButton).PerformClick(); },
				delegate { openAfterRefusal = dialog.Visible; bad.Accept = true; ((Button)dialog.AcceptButton).PerformClick(); });

			Assert.True(openAfterRefusal);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(2, good.Saves);
			Assert.Equal(2, bad.Saves);
			Assert.NotNull(dialog.Icon);
		}

		[Fact]
		public void Cancel_ClosesWithCancelAndSavesNothing()
		{
			frmGlobalConfig dialog = new frmGlobalConfig();
			Page page = new Page();
			dialog.AddTabPage("General", page);

			DialogResult result = UI.Dialog(dialog, delegate { ((Button)dialog.CancelButton).PerformClick(); });

			Assert.Equal(DialogResult.Cancel, result);
			Assert.Equal(0, page.Saves);
		}
	}
}
