/*
 * Describes HDF as a purge source in the data-management GUI and builds the wizard for a purge
 * job. One shared instance resolves the data-management service when it is created and passes it
 * to the progress page. The pages share one options object and run in order from selecting HDF
 * data through time range, output options and summary to progress.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    internal sealed class HdfDataRepositoryPurgeSourceTypeDescriptor : IGuiDataRepositoryPurgeSourceTypeDescriptor
    {
        /// <summary>
        /// Resolved when the singleton is created, so the Prism service provider must be available
        /// by the first use of Instance.
        /// </summary>
        private readonly ILantariaDataManagementService _dataManagementService;
        
        public static HdfDataRepositoryPurgeSourceTypeDescriptor Instance { get; } =
            new HdfDataRepositoryPurgeSourceTypeDescriptor();

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        private HdfDataRepositoryPurgeSourceTypeDescriptor()
        {
            _dataManagementService = PrismServiceProvider
                .Instance
                .GetService<ILantariaDataManagementService>();
        }

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(PurgeDataManagementJobOptions options)
        {
            // Replacing source options of another type gives the selection page a fresh HDF set,
            // while existing HDF options keep what was already chosen.
            if (!(options.SourceOptions is HdfDataRepositorySourceOptions))
            {
                options.SourceOptions = new HdfDataRepositorySourceOptions();
            }

            return new WizardContentPaneBase[]
            {
                new DataManagementHdfSelectionWizardControl(
                        Resource.HdfPurgeSourceSelectionPage_Instruction,
                        options,
                        false) { TabIndex = 0 },
                new PurgeTimeRangeSelectionWizardControl(options) { TabIndex = 1 },
                new PurgeOutputOptionsWizardControl(options) { TabIndex = 2 },
                new PurgeSummaryWizardControl(options) { TabIndex = 3 },
                new PurgeProgressWizardControl(_dataManagementService, options) { TabIndex = 4 }
            };
        }
    }
}
