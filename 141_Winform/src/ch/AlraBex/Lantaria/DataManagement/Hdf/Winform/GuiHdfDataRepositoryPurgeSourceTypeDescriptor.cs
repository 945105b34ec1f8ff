/*
 * Supplies the purge wizard with the HDF source pages. The data management service is looked up
 * once from the global service provider when the single Instance is created, and is later passed
 * to the progress page. CreateWizardPages turns the job's source options into HDF options, then
 * builds five pages that share that one options object. The pages run by TabIndex from source
 * selection through time range, output options and summary to progress.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Service;

using Lantaria.DataManagement.Hdf.Copy.Options;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    // ReSharper disable once InconsistentNaming
    internal sealed class GuiHdfDataRepositoryPurgeSourceTypeDescriptor : IGuiDataRepositoryPurgeSourceTypeDescriptor
    {
        /// <summary>
        /// Held for the lifetime of the singleton; only the progress page receives it.
        /// </summary>
        private readonly ILantariaDataManagementService _dataManagementService;

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        private GuiHdfDataRepositoryPurgeSourceTypeDescriptor()
        {
            _dataManagementService = ServiceProvider.Instance.GetService<ILantariaDataManagementService>();
        }

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(PurgeDataManagementJobOptions options)
        {
            // Replaces null or non-HDF source options with fresh HDF options before any page reads
            // them. Existing HDF options survive, so earlier choices stored on the same options
            // object remain.
            if (!(options.SourceOptions is HdfDataRepositorySourceOptions))
            {
                options.SourceOptions = new HdfDataRepositorySourceOptions();
            }

            return new WizardContentPaneBase[]
            {
                new DataManagementHdfSelectionWizardControl(Resource.HdfPurgeSourceSelectionPage_Instruction, options, false) { TabIndex = 0 },
                new PurgeTimeRangeSelectionWizardControl(options) { TabIndex = 1 },
                new PurgeOutputOptionsWizardControl(options) { TabIndex = 2 },
                new PurgeSummaryWizardControl(options) { TabIndex = 3 },
                new PurgeProgressWizardControl(_dataManagementService, options) { TabIndex = 4 },
            };
        }

        public static GuiHdfDataRepositoryPurgeSourceTypeDescriptor Instance { get; } =
            new GuiHdfDataRepositoryPurgeSourceTypeDescriptor();
    }
}
