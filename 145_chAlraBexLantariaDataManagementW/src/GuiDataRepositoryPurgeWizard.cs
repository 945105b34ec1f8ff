/*
 * Builds a wizard dialog whose pages come from the purge source type descriptor contributed by the
 * loaded plugins, and shows it modally over an owner. The dialog is created in the constructor,
 * but its pages are added only when ShowDialog runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{

	/// <summary>
	/// This class handles the wizard for the Gui data repository purge.
	/// </summary>

	public class GuiDataRepositoryPurgeWizard
	{
		private readonly WizardDialog m_wizardDialog;
		private readonly PurgeDataManagementJobOptions m_options;

        /// <summary>
        /// Constructor
        /// </summary>
        public GuiDataRepositoryPurgeWizard(
			String wizardTitle,
			PurgeDataManagementJobOptions options)
		{
			m_wizardDialog = new WizardDialog
			{
				Text = wizardTitle,
				StartPosition = FormStartPosition.CenterParent
			};
			m_options = options;
		}


		/// <summary>
		/// Shows the wizard.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			// Plugins without a purge part, or with null descriptors, are skipped; Single throws
			// unless exactly one descriptor remains across all plugins.
			var purgeSourceTypeDescriptor = DataManagementWinformPluginProvider.Plugins
				.Where(p => p.Purge?.PurgeSourceTypeDescriptors != null)
				.SelectMany(p => p.Purge.PurgeSourceTypeDescriptors)
				.Single();

			foreach (var userControl in purgeSourceTypeDescriptor.CreateWizardPages(m_options))
			{
				m_wizardDialog.UserControls.Add(userControl);
			}

			return m_wizardDialog.ShowDialog(owner);
		}
	}
}
