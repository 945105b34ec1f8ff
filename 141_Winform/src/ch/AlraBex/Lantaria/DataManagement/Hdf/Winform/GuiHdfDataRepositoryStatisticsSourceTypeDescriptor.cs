/*
 * Supplies the statistics wizard with its HDF source entry: a resource name, an empty description,
 * the repository type, sort position 2 and the pages shown after it is picked. The data management
 * service is fetched from the global service provider when the single Instance is built, and is
 * kept for the progress page. CreateWizardPages makes sure the source options are HDF options. It
 * then returns five pages that share the job's options, running from source selection through time
 * range, output options and summary to progress.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Service;

using Lantaria.DataManagement.Hdf.Copy.Options;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    // ReSharper disable once InconsistentNaming
    internal sealed class GuiHdfDataRepositoryStatisticsSourceTypeDescriptor : IGuiDataRepositoryStatisticsSourceTypeDescriptor
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        public string Name => Resource.Hdf_Name;

        /// <summary>
        /// Always empty, unlike the copy descriptor, which reads its description from resources.
        /// </summary>
        public string Description => string.Empty;

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 2;

        private GuiHdfDataRepositoryStatisticsSourceTypeDescriptor()
        {
            _dataManagementService = ServiceProvider.Instance.GetService<ILantariaDataManagementService>();
        }

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(StatisticsDataManagementJobOptions options)
        {
            // Null or foreign source options are swapped for new HDF options. Existing HDF options
            // are left untouched, so the pages below edit them in place.
            if (!(options.SourceOptions is HdfDataRepositorySourceOptions))
            {
                options.SourceOptions = new HdfDataRepositorySourceOptions();
            }

            // The selection page gets null as its third argument, where the copy and purge
            // descriptors pass false.
            return new WizardContentPaneBase[]
            {
                new DataManagementHdfSelectionWizardControl(Resource.HdfStatisticsSourceSelectionPage_Instruction, options, null),
                new StatisticsTimeRangeSelectionWizardControl(options) { TabIndex = 1 },
                new StatisticsOutputOptionsWizardControl(options) { TabIndex = 2 },
                new StatisticsSummaryWizardControl(options) { TabIndex = 3 },
                new StatisticsProgressWizardControl(_dataManagementService, options) { TabIndex = 4 },
            };
        }

        public static GuiHdfDataRepositoryStatisticsSourceTypeDescriptor Instance { get; } =
            new GuiHdfDataRepositoryStatisticsSourceTypeDescriptor();
    }
}
