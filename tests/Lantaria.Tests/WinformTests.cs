using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.XtraEditors;
using Xunit;

namespace Lantaria.Tests
{
	public class WinformTests
	{
		[Fact]
		public void FileDirBrowserShowsTheGivenPathAndErrorInItsEditor()
		{
			string path = Path.GetTempPath();
			using (Form form = new Form())
			{
				FileDirBrowser browser = new FileDirBrowser { Dock = DockStyle.Top };
				form.Controls.Add(browser);
				form.Show();
				browser.SelectedPath = path;
				browser.ErrorText = "Folder missing";
				Application.DoEvents();

				ButtonEdit editor = browser.Controls.OfType<ButtonEdit>().Single();
				Assert.True(editor.Visible);
				Assert.Equal(path, editor.Text);
				Assert.Equal("Folder missing", editor.ErrorText);
				Assert.Equal(path, browser.SelectedPath);
			}
		}
	}
}
