using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Winform.Controls;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using Xunit;

namespace Lantaria.Tests
{
	public class WinformTests
	{
		[Fact]
		public void TimeRangeControlKeepsTheChosenCurrentPeriod()
		{
			using (var control = new TimeRangeControl())
			{
				control.TimeRangeOptions = new TimeRangeOptions { TimeRangeOption = TimeRangeOption.ThisWeek, FromTime = DateTime.UtcNow, ToTime = DateTime.UtcNow };

				Assert.Equal(TimeRangeOption.ThisWeek, control.TimeRangeOptions.TimeRangeOption);
			}
		}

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

		[Fact]
		public void CancelDialogShowsTheGivenTitleAndMessageWithItsCancelButton()
		{
			using (CancelDialog dialog = new CancelDialog("Export", "Exporting 12 channels"))
			{
				dialog.Show();
				Application.DoEvents();

				LabelControl[] labels = dialog.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<LabelControl>().ToArray();
				SimpleButton button = dialog.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<SimpleButton>().Single();
				Assert.True(dialog.Visible);
				Assert.NotNull(dialog.Icon);
				Assert.Equal("Export", dialog.Text);
				Assert.Equal("Exporting 12 channels", dialog.Message);
				Assert.Contains(labels, l => l.Visible && l.Text == "Exporting 12 channels");
				Assert.True(button.Visible);
				Assert.Equal("Cancel", button.Text);
				Assert.Equal(DialogResult.Cancel, button.DialogResult);
				Assert.Same(button, dialog.CancelButton);
			}
		}

		[Fact]
		public void RemovingADocumentOfTheCurrentViewClosesItBeforeAnyWasActivated()
		{
			TabbedView view = new TabbedView();
			BaseDocument document = view.AddDocument(new UserControl());
			Guid viewId = Guid.NewGuid();
			DocumentAndDockPanelManager manager = new DocumentAndDockPanelManager(new DockManager());
			manager.AddView(viewId, view);
			manager.ChangeActiveView(viewId);

			manager.RemoveDocument(document);

			Assert.Empty(view.Documents);
			Assert.Empty(manager.GetAllDocuments());
		}

		[Fact]
		public void DurationControlClampsTheValueWhenTheDayUnitIsChosen()
		{
			using (var control = new DurationControl { AvailableDurationUnits = new[] { DurationUnit.Hour, DurationUnit.Day }, MaxValue = TimeSpan.FromDays(2) })
			{
				control.Duration = new Duration(40, DurationUnit.Hour);

				((ImageComboBoxEdit)control.Controls.Find("m_imageComboBoxEditDurationUnit", true).Single()).SelectedIndex = 1;

				Assert.Equal(new Duration(2, DurationUnit.Day), control.Duration);
			}
		}

		[Fact]
		public void FloatTextEditAcceptsATypedExponentLetterAsItsMantissa()
		{
			using (var edit = new LantariaFloatTextEdit())
			{
				Assert.True(edit.IsNumberTemporaryValid("2e", out string number));
				Assert.Equal("2", number);
			}
		}

		[Fact]
		public void DurationInYearsConvertsWithThreeHundredSixtyFiveDaysAYear()
		{
			TimeDuration duration = new TimeDuration(2, ch.AlraBex.Lantaria.Client.TimeUnit.Year);

			Assert.Equal(730, duration.ConvertValueTo(ch.AlraBex.Lantaria.Client.TimeUnit.Day), 6);
			Assert.Equal(2 * 365 * 24 * 3600.0, duration.ConvertToSecond(), 6);
		}

		[Fact]
		public void HistoryComboBoxKeepsItsEntriesWhenSavedWithAnEmptyBox()
		{
			string source = "WinformTests" + Guid.NewGuid().ToString("N");
			using (PersistentComboBox box = new PersistentComboBox())
			{
				box.HistorySource = source;
				try
				{
					box.Text = "pump";
					box.PersistContent();
					box.Text = "motor";
					box.PersistContent();
					box.Text = string.Empty;
					box.PersistContent();

					using (PersistentComboBox reloaded = new PersistentComboBox())
					{
						reloaded.HistorySource = source;

						Assert.Equal(new[] { "motor", "pump" }, reloaded.Items.Cast<Nevron.UI.WinForm.Controls.NListBoxItem>().Select(i => i.Text));
					}
				}
				finally
				{
					File.Delete(box.HistorySource);
				}
			}
		}
	}
}
