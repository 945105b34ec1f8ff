/*
 * Wizard page with two check boxes for whether the purge writes a log report file and a summary
 * file. On activation, the boxes are set from the purge options and their captions show the file
 * names those options produce. On deactivation, the checked states are written back into the same
 * options object.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Forms.Wizard;


namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
	public partial class PurgeOutputOptionsWizardControl : WizardContentPaneBase
	{
		private readonly PurgeDataManagementJobOptions m_dataRepositoryPurgeOptions;


		public PurgeOutputOptionsWizardControl(PurgeDataManagementJobOptions dataRepositoryPurgeOptions)
			: base(Properties.Resource.PurgeOutputOptionsPage_Instruction)
		{
			m_dataRepositoryPurgeOptions = dataRepositoryPurgeOptions;
			InitializeComponent();
		}


		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			base.OnActivatedChanged(e);
			PopulateViewFromModel();
		}


		public override void OnDeactivated(WizardUserControlChangingEventArgs e)
		{
			base.OnDeactivated(e);
			PopulateModelFromView();
		}


		private void PopulateViewFromModel()
		{
			m_checkEditCreateLogReportFile.Checked = m_dataRepositoryPurgeOptions.CreateLogReportFile;
			m_checkEditCreateSummaryFile.Checked = m_dataRepositoryPurgeOptions.CreateSummaryFile;
			// The caption combines a shared pattern, a label and the file name taken from the
			// options; because it is rebuilt on each activation, it reflects the options as they
			// are at that moment.
			m_checkEditCreateLogReportFile.Text = String.Format(Properties.Resource.OptionsControlItem_OutputFilePattern, Properties.Resource.OutputOptions_CreateLogReportFile, m_dataRepositoryPurgeOptions.GetLogReportFilename(false, false));
			m_checkEditCreateSummaryFile.Text = String.Format(Properties.Resource.OptionsControlItem_OutputFilePattern, Properties.Resource.OutputOptions_CreateSummaryFile, m_dataRepositoryPurgeOptions.GetSummaryFilename(false, false));
		}


		private void PopulateModelFromView()
		{
			m_dataRepositoryPurgeOptions.CreateSummaryFile = m_checkEditCreateSummaryFile.Checked;
			m_dataRepositoryPurgeOptions.CreateLogReportFile = m_checkEditCreateLogReportFile.Checked;
		}
	}
}
