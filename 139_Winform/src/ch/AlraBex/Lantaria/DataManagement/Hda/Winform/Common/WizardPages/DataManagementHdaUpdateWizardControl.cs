/*
 * Shows a message page telling the user an HDA repository update is needed. The page is skipped
 * when the repository is already up to date. The check opens the repository for metadata only,
 * asks whether an update is required, and logs any failure. On a failure it treats the repository
 * as needing an update, so the page is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Common.WizardPages
{
	public class DataManagementHdaUpdateWizardControl : Controls.WizardContentPaneBase
	{
		private readonly DataRepositorySourceOptions _dataRepositorySourceOptions;

		/// <summary>
		/// Designer container; disposed in Dispose only when it was created.
		/// </summary>
		private IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;
		private DevExpress.XtraEditors.LabelControl _labelControlMessage;
		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Re-evaluated on each read; each read opens and closes the repository.
		/// </summary>
		public override bool Skip => IsHdaUpToDate();

		public DataManagementHdaUpdateWizardControl(DataRepositorySourceOptions sourceOptions)
			: base(
				Properties.Resource.HdaStatisticSourceUpdate_ShortDescription,
				Properties.Resource.HdaStatisticSourceUpdate_LongDescription)
		{
			// Rejects any source type other than HDA before the options are stored.
			if (!sourceOptions.SourceType.Equals(HdaDataRepositoryIdentifier.DataRepositoryType))
			{
				throw new ArgumentException("layout type must be DataRepositoryType." /* !!! TR: invariant */);
			}

			_dataRepositorySourceOptions = sourceOptions;

			InitializeComponent();

			// Set after InitializeComponent, because the label does not exist before it.
			_labelControlMessage.Text = Properties.Resource.HdaStatisticSourceUpdate_Message;
		}
		/// <summary>
		/// Returns true only when IsUpdateRequired reports false. An exception is logged and yields
		/// false, which keeps the page visible.
		/// </summary>
		private bool IsHdaUpToDate()
		{
			IDataRepository hdaDataRepository = null;
			try
			{
				DataRepositoryProvider.GetDataRepository(_dataRepositorySourceOptions.SourceDataRepositoryIdentifier, out hdaDataRepository,
						new DataRepositoryOptions
						{
							MetaDataOnlyAccess = true
						});
				return !hdaDataRepository.IsUpdateRequired(out IEnumerable<IDataRepositoryUpdaterDescriptor> _, out bool _);
			}
			catch (Exception e)
			{
				_logger.Error(e);
				return false;
			}
			finally
			{
				// Disposes the repository whether the check succeeded or threw.
				hdaDataRepository?.Dispose();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			_labelControlMessage = new DevExpress.XtraEditors.LabelControl();
			_tableLayoutPanelMain.SuspendLayout();
			SuspendLayout();
			// 
			// _labelControlMessage
			// 
			_labelControlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			_labelControlMessage.Margin = new System.Windows.Forms.Padding(3);
			_labelControlMessage.Name = "_labelControlMessage";
			// 
			// _tableLayoutPanelMain
			// 
			_tableLayoutPanelMain.AutoSize = true;
			_tableLayoutPanelMain.ColumnCount = 3;
			_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_tableLayoutPanelMain.Controls.Add(_labelControlMessage, 1, 1);
			_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			_tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
			_tableLayoutPanelMain.RowCount = 3;
			_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_tableLayoutPanelMain.Size = new System.Drawing.Size(574, 382);
			_tableLayoutPanelMain.TabIndex = 0;
			// 
			// DataManagementHdaUpdateWizardControl
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_tableLayoutPanelMain);
			_tableLayoutPanelMain.ResumeLayout(false);
			_tableLayoutPanelMain.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
