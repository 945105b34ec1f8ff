using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataManagement.Winform;

public partial class CopyDestinationSelectionWizardControl : WizardContentPaneBase
{
    /// <summary>
    /// Guards the radio refresh so it runs on first activation and after a source change, because the activation event fires more than once as the
    /// page is added in several places.
    /// </summary>
    private bool m_activated;
    private IEnumerable<WizardContentPaneBase> m_wizardUserControlCollection;
    private IDataRepositoryIdentifier m_sourceIdentifier;

    public CopyDestinationSelectionWizardControl(CopyDataManagementJobOptions dataRepositoryCopyOptions) :
        base(Resource.CopyDestinationSelectionPage_Instruction)
    {
        InitializeComponent();
        DataRepositoryCopyOptions = dataRepositoryCopyOptions;

        InitializeRadioGroup(DataManagementWinformPluginProvider.Plugins
            .Where(p => p.Copy != null)
            .Select(p => p.Copy.CopyDestinationTypeDescriptors));
    }

    CopyDataManagementJobOptions DataRepositoryCopyOptions { get; }

    public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
    {
        // More complex tests required because we the OnActivatedChanged event is triggered more often than expected because the user control gets added to
        // different places. Check wether the event is triggered everytime the page changes or only once and do not react every time.
        if (!m_activated ||
            !Equals(m_sourceIdentifier, DataRepositoryCopyOptions.SourceOptions.SourceDataRepositoryIdentifier))
        {
            RefreshRadioGroup();
            m_activated = true; // Call the radio group refresh method again only when the source changes.
        }

        PopulateWizardUserControls();

        base.OnActivatedChanged(e);
    }

    private void OnRadioListBoxCheckedChanged(object sender, EventArgs e)
    {
        PopulateWizardUserControls();
    }

    private void PopulateWizardUserControls()
    {
        if (Dialog != null)
        {
            if (m_radioButtonWithTooltipList.SelectedValue is IGuiDataRepositoryCopyDestinationTypeDescriptor
                copyDestinationTypeDescriptor)
            {
                // Keeps the pages created for the previous selection so they can be removed before
                // the new set is added; otherwise each selection change would stack another set of
                // pages.
                var userControlCreatedByPreviousPage = m_wizardUserControlCollection;
                m_wizardUserControlCollection =
                    copyDestinationTypeDescriptor.CreateWizardPages(DataRepositoryCopyOptions, true);

                var stepToStepNavigationPossible = false;

                // Add the additional 'User Controls'
                Dialog.DeactivatePageChangingEvent = true;
                if (userControlCreatedByPreviousPage != null && // Remove and dispose created wizard pages form the last selection 
                    userControlCreatedByPreviousPage.Any())
                {
                    // Remove page from highest tab idx to lowest page idx to prevent issues when Wizard.RemovePage(int pageIndex) is used. It only uses the page 
                    // index but not the tab index to remove a page.
                    foreach (var contentPane in userControlCreatedByPreviousPage
                                 .OrderByDescending(w => w.TabIndex))
                    {
                        Dialog.UserControls.Remove(contentPane);
                        contentPane.Dispose();
                    }
                }

                // A destination type that returns no pages makes this the last page, so Finish is
                // shown instead of Next.
                if (m_wizardUserControlCollection != null &&
                    m_wizardUserControlCollection.Any())
                {
                    stepToStepNavigationPossible = true;
                    foreach (var contentPane in m_wizardUserControlCollection)
                    {
                        Dialog.UserControls.Add(contentPane);
                    }
                }

                Dialog.DeactivatePageChangingEvent = false;

                Dialog.NextButton.Visible = stepToStepNavigationPossible;
                Dialog.FinishButton.Visible = !stepToStepNavigationPossible;
                AllowNext = true;
                return;
            }

            // No descriptor selected: Next stays visible but disabled, so the wizard cannot move
            // on without a destination type.
            Dialog.NextButton.Visible = true;
            Dialog.FinishButton.Visible = !Dialog.NextButton.Visible;
            AllowNext = false;
        }
    }

    /// <summary>
    /// Registers the change handler before rows are added, so setting the default selection below
    /// already rebuilds the following pages.
    /// </summary>
    private void InitializeRadioGroup(IEnumerable<IEnumerable<IGuiDataRepositoryCopyDestinationTypeDescriptor>> destination)
    {
        m_radioButtonWithTooltipList.CheckedChanged += OnRadioListBoxCheckedChanged;

        // Null inner sequences are skipped; rows are added in SortIndex order, which must match
        // the order used in RefreshRadioGroup because that method addresses rows by position.
        if (destination != null && destination.Any())
        {
            foreach (var copyDestinationTypeDescriptor in
                     (from td in destination
                         where td != null
                         from tdEnum in td
                         select tdEnum).OrderBy(td => td.SortIndex))
            {
                m_radioButtonWithTooltipList.AddRow(copyDestinationTypeDescriptor, copyDestinationTypeDescriptor.Name,
                        copyDestinationTypeDescriptor.Description, true);
            }

            // Select first item by default
            m_radioButtonWithTooltipList.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Enables only the destination types that are available for the current source and have a copy
    /// format from it; runs again only when the source identifier has changed.
    /// </summary>
    private void RefreshRadioGroup()
    {
        if (m_sourceIdentifier != null &&
            m_sourceIdentifier.Equals(DataRepositoryCopyOptions.SourceOptions.SourceDataRepositoryIdentifier))
        {
            return;
        }

        m_sourceIdentifier = DataRepositoryCopyOptions.SourceOptions.SourceDataRepositoryIdentifier;

        // As in InitializeRadioGroup, plugins without Copy are filtered out here.
        var destinationTypeDescriptors = DataManagementWinformPluginProvider.Plugins
            .Where(p => p.Copy != null)
            .Select(p => p.Copy.CopyDestinationTypeDescriptors);

        // -1 indicates that no record has been found
        var dataRepositoryAndFormatIdxFound = -1;
        var recordRefIdx = 0;
        if (destinationTypeDescriptors.Any())
        {
            // Every descriptor is visited, including disabled ones, so recordRefIdx stays aligned
            // with the row indexes created in InitializeRadioGroup.
            foreach (var copyDestinationTypeDescriptor in (from tdEnum in destinationTypeDescriptors
                    where tdEnum != null
                    from td in tdEnum
                        // Insert items which are hidden by IsCopyDestinationTypeAvailable or EnableCopyDestination 
                        // or CopyDataRepositoryFormatProvider.GetFormat(m_sourceIdentifier) == null
                    select td).OrderBy(td => td.SortIndex))
            {
                IDataRepository dataRepository;
                // Opens the source with metadata-only access for the availability check and
                // disposes it after each descriptor.
                DataRepositoryProvider.GetDataRepository(DataRepositoryCopyOptions.SourceOptions.SourceDataRepositoryIdentifier,
                    out dataRepository, new DataRepositoryOptions { MetaDataOnlyAccess = true });
                bool enabled;
                using (dataRepository)
                {
                    enabled = copyDestinationTypeDescriptor.IsCopyDestinationTypeAvailable(dataRepository) &&
                              CopyFormatManager.Instance.ChooseCopyFormat(m_sourceIdentifier.Type,
                                  copyDestinationTypeDescriptor.DataRepositoryType) != null;
                }

                if (dataRepositoryAndFormatIdxFound == -1 && enabled)
                {
                    dataRepositoryAndFormatIdxFound = recordRefIdx;
                }

                m_radioButtonWithTooltipList.SetEnabled(recordRefIdx, enabled);
                recordRefIdx++;
            }

            // Stays -1 when no destination type is enabled, which leaves nothing selected and,
            // through PopulateWizardUserControls, disables Next.
            m_radioButtonWithTooltipList.SelectedIndex = dataRepositoryAndFormatIdxFound; // Select first enabled item
        }
    }
}
