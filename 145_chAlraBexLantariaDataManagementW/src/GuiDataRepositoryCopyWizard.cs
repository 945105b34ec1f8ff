/*
 * Builds and shows a copy wizard whose pages depend on how many copy source and destination
 * descriptors the registered Winform plugins offer. The constructor creates the dialog and keeps
 * the options. ShowDialog gathers the descriptors, adds pages in display order, then shows the
 * dialog modally. Every page is created from the same options object, so all pages share one set
 * of copy settings.
 */
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Winform.Copy.WizardPages;
using ch.AlraBex.Lantaria.Forms.Wizard;

using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public class GuiDataRepositoryCopyWizard
    {
        #region Non-Public Data

        // Non-Public Data

        private readonly CopyDataManagementJobOptions _options;

        /// <summary>
        /// Created once in the constructor; ShowDialog adds pages to it before showing it.
        /// </summary>
        private readonly WizardDialog _wizardDialog;

        #endregion

        #region Public

        // Public Methods

        public GuiDataRepositoryCopyWizard(string wizardTitle, CopyDataManagementJobOptions options)
        {
            _wizardDialog = new WizardDialog{Text = wizardTitle, StartPosition = FormStartPosition.CenterParent};
            _options       = options;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            /*
             * If the source repository supports different types of destinations, the wizard will automatically have an 
             * extra page displayed to select the wanted destination.
             */
            var validGuiDataRepositoryCopySourceTypeDescriptors = DataManagementWinformPluginProvider.Plugins.
                Where(p => p.Copy != null).SelectMany(p => p.Copy.CopySourceTypeDescriptors).ToArray();

            // With exactly one source, its pages come first, followed by destination pages or a
            // destination selection page.
            if (validGuiDataRepositoryCopySourceTypeDescriptors.Length == 1)
            {
                var selectedDescriptor = validGuiDataRepositoryCopySourceTypeDescriptors[0];
                
                foreach (var page in selectedDescriptor.CreateWizardPages(_options))
                {
                    _wizardDialog.UserControls.Add(page);
                }
                
                // Destinations come from all copy-enabled plugins, with null collections treated
                // as empty and null entries dropped.
                var destinationTypeDescriptors = DataManagementWinformPluginProvider.Plugins.
                                                                                     Where(p => p.Copy != null).SelectMany(p => p.Copy.CopyDestinationTypeDescriptors ?? Enumerable.Empty<IGuiDataRepositoryCopyDestinationTypeDescriptor>()).
                                                                                     Where(d => d != null).
                                                                                     ToList();

                // For example, two destinations give a single selection page instead of either
                // destination's own pages.
                if (destinationTypeDescriptors.Count() > 1)
                {
                    var copyDestinationSelectionPage = new CopyDestinationSelectionWizardControl(_options);

                    _wizardDialog.UserControls.Add(copyDestinationSelectionPage);
                }
                else
                {
                    // Single throws if no destination is left, so at least one must be registered.
                    var selectedDestinationDescriptor = destinationTypeDescriptors.Single();

                    foreach (var page in selectedDestinationDescriptor.CreateWizardPages(_options, true))
                    {
                        _wizardDialog.UserControls.Add(page);
                    }
                }
            }
            else if (validGuiDataRepositoryCopySourceTypeDescriptors.Length > 1)
            {
                // With two or more sources, a source selection page is added, followed by a blank
                // page.
                var copySourceSelectionWizardControl = new CopySourceSelectionWizardControl(validGuiDataRepositoryCopySourceTypeDescriptors, _options);
                _wizardDialog.UserControls.Add(copySourceSelectionWizardControl);

                var blankWizardControl = new BlankWizardControl();
                _wizardDialog.UserControls.Add(blankWizardControl);
            }
            else
            {
                // With no copy source descriptor at all, no wizard can be built.
                throw new System.NotSupportedException();
            }

            // Blocks until the dialog closes and returns its result to the caller.
            return _wizardDialog.ShowDialog(owner);
        }

        #endregion
    }
}
