/*
 * Shows a wizard page where the user picks a copy source type, then rebuilds every page after it
 * when the user leaves. The page removes and disposes all later pages, then adds the pages the
 * chosen source descriptor creates. After those it adds either a destination selection page or the
 * pages of the only destination type offered by the plugins. The same CopyDataManagementJobOptions
 * object is handed to each created page, and it is cleared whenever the source selection changes.
 * Next or Finish is shown depending on whether this page ends up last.
 */
using ch.AlraBex.Lantaria.DataManagement.Winform.Copy.WizardPages;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using DevExpress.XtraEditors.Repository;
using ch.AlraBex.Lantaria.Forms.Wizard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform.Copy.WizardPages
{
    public partial class CopySourceSelectionWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// Shared with every page built from the descriptors, so clearing it resets what those
        /// pages were given.
        /// </summary>
        private readonly CopyDataManagementJobOptions m_dataRepositoryCopyOptions;

        #region Creation, Disposing

        public CopySourceSelectionWizardControl(IEnumerable<IGuiDataRepositoryCopySourceTypeDescriptor> sourceDescriptors, CopyDataManagementJobOptions dataRepositoryCopyOptions)
            : base(Resource.CopySourceSelectionPage_Instruction)
        {
            InitializeComponent();
            m_dataRepositoryCopyOptions = dataRepositoryCopyOptions;
            // Runs after InitializeComponent because it fills the radio list control the designer
            // creates.
            InitializeRadioGroup(sourceDescriptors);
        }
        #endregion Creation, Disposing

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            // OnValidated always returns true, so Next is enabled on every activation.
            AllowNext = OnValidated();
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            // Pages are rebuilt only when leaving is not canceled.
            if (!e.Cancel)
            {
                PopulateWizardUserControls();
            }
        }

        /// <summary>
        /// Clears the errors; the page is always valid
        /// </summary>
        /// <returns>Always true</returns>
        public override bool OnValidated()
        {
            ClearErrors();
            return true;
        }

        private void PopulateWizardUserControls()
        {
            if (Dialog == null)
            {
                return;
            }

            // The flag stays set for the whole rebuild and is reset on both exits below.
            Dialog.DeactivatePageChangingEvent = true;

            // Remove in reverse order all pages after source which will be replaced by the new 
            for (int i = Dialog.UserControls.Count - 1; i > Dialog.UserControls.IndexOf(this); i--)
            {
                // The loop walks down from the last page to the one right after this page. For
                // example, with five pages and this page at index 1, it removes indices 4, 3 and
                // 2. Removed pages are disposed, so they cannot be shown again.
                var oldCp = Dialog.UserControls[i];
                Dialog.UserControls.Remove(oldCp);
                oldCp.Dispose();
            }

            // The row values are the descriptors passed to AddRow.
            IGuiDataRepositoryCopySourceTypeDescriptor sourceDescriptor = m_radioButtonWithTooltipList.SelectedValue as IGuiDataRepositoryCopySourceTypeDescriptor;
            if (sourceDescriptor == null)
            {
                // With no source selected, nothing follows this page; the flag set above is reset
                // before leaving.
                Dialog.DeactivatePageChangingEvent = false;
                return;
            }

            IEnumerable<WizardContentPaneBase> sourcePages = sourceDescriptor.CreateWizardPages(m_dataRepositoryCopyOptions);
            if (sourcePages != null && sourcePages.Any())
            {
                foreach (WizardContentPaneBase cp in sourcePages)
                {
                    Dialog.UserControls.Add(cp);
                }
            }

            // Destination descriptors are gathered from all plugins, skipping plugins without a
            // Copy part, null lists and null entries. ToList keeps the later counts from rerunning
            // the query.
            IEnumerable<IGuiDataRepositoryCopyDestinationTypeDescriptor> copyDestinationDescriptors = DataManagementWinformPluginProvider.Plugins
                .Where(p => p.Copy != null)
                .SelectMany(p => p.Copy.CopyDestinationTypeDescriptors ?? Enumerable.Empty<IGuiDataRepositoryCopyDestinationTypeDescriptor>())
                .Where(d => d != null)
                .ToList();

            // With two or more destination types the user picks one on a later page; with exactly
            // one, that destination's pages are added directly.
            if (copyDestinationDescriptors.Count() > 1) //add destination selection page, so user can select copy destination type
            {
                CopyDestinationSelectionWizardControl destinationsSelectionPage = new CopyDestinationSelectionWizardControl(m_dataRepositoryCopyOptions);
                Dialog.UserControls.Add(destinationsSelectionPage);
            }
            else if (copyDestinationDescriptors.Any()) //add copy destination specific pages
            {
                // Single cannot throw here because exactly one descriptor remains.
                IEnumerable<WizardContentPaneBase> destinationPages = copyDestinationDescriptors.Single().CreateWizardPages(m_dataRepositoryCopyOptions, true);
                // For example, with this page at index 1 and two source pages, insertion starts at
                // index 4, right after the source pages.
                int index = Dialog.UserControls.IndexOf(this) + 1 + (sourcePages?.Count() ?? 0);
                foreach (WizardContentPaneBase cp in destinationPages)
                {
                    Dialog.UserControls.Insert(index, cp);
                    index++;
                }
            }

            Dialog.DeactivatePageChangingEvent = false;

            // If no pages were added, this page is last, so Finish replaces Next.
            Dialog.NextButton.Visible = !ReferenceEquals(Dialog.UserControls.Last(), this);
            Dialog.FinishButton.Visible = !Dialog.NextButton.Visible;

            AllowNext = true;
        }

        private void InitializeRadioGroup(IEnumerable<IGuiDataRepositoryCopySourceTypeDescriptor> sources)
        {
            m_radioButtonWithTooltipList.CheckedChanged += OnRadioListBoxCheckedChanged;
            if (sources != null && sources.Any())
            {
                // Rows appear in SortIndex order, and the first one is preselected below. With no
                // descriptors, nothing is added or selected.
                foreach (var descriptor in sources.OrderBy(td => td.SortIndex))
                {
                    m_radioButtonWithTooltipList.AddRow(
                        descriptor,
                        descriptor.Name,
                        descriptor.Description,
                        true);
                }

                m_radioButtonWithTooltipList.SelectedIndex = 0;
            }
        }

        private void OnRadioListBoxCheckedChanged(RadioButton sender, EventArgs e)
        {
            // Checking any source row also checks the create-new-copy option.
            if (sender.Checked)
            {
                m_radioButtonCreateNewCopy.Checked = true;
            }

            if (m_radioButtonCreateNewCopy.Checked)
            {
                // Clearing the options drops values that earlier pages filled in for a different
                // source.
                m_dataRepositoryCopyOptions.Clear();
                AllowNext = OnValidated();
            }
        }
    }
}
