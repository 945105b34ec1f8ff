#pragma warning disable GCop
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    /// <summary>
    /// This class is the GUI wizard to set up a statistics data management job.
    /// </summary>
    public class GuiDataRepositoryStatisticsWizard
    {
        readonly WizardDialog _wizardDialog;

        /// <summary>
        /// Creates the GUI for the statistic data management job.
        /// </summary>
        /// <param name="wizardTitle">The wizard title.</param>
        public GuiDataRepositoryStatisticsWizard(string wizardTitle)
        {
            _wizardDialog = new WizardDialog {Text = wizardTitle, StartPosition = FormStartPosition.CenterParent};
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>Result of the dialog
        /// </returns>
        /// <exception cref="System.NotSupportedException">There is no valid source data to run any wizard with.</exception>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // The query is deferred, so each Count() and Single() call below enumerates the
            // plugins again.
            var availableSourceTypeDescriptors =
                DataManagementWinformPluginProvider.Plugins.
                Where(p => 
                    p.Statistics?.StatisticsSourceTypeDescriptors != null).
                SelectMany(
                    p => 
                        p.Statistics.StatisticsSourceTypeDescriptors);

            var dataManagementJobOptions = new StatisticsDataManagementJobOptions();

            // With several sources the user first picks one on a selection page. With exactly one,
            // that source's own pages are added directly.
            if (availableSourceTypeDescriptors.Count() > 1)
            {
                _wizardDialog.UserControls.Add(new StatisticsDataRepositoryTypeSelectionWizardControl(dataManagementJobOptions));
            }
            else if (availableSourceTypeDescriptors.Count() == 1)
            {
                foreach (var userControl in availableSourceTypeDescriptors.Single().CreateWizardPages(dataManagementJobOptions))
                {
                    _wizardDialog.UserControls.Add(userControl);
                }
            }
            else
            {
                // A wizard with no source pages would have nothing to run, so it fails before the
                // dialog opens.
                throw new NotSupportedException("There is no valid source data to run any wizard with.");
            }

            // Pages are added on every call to the same dialog instance, so calling ShowDialog
            // twice adds them again.
            return _wizardDialog.ShowDialog(owner);
        }
    }
}
#pragma warning restore GCop
