/*
 * Describes the HDA repository as a source in the GUI statistics wizard, with an empty description
 * and sort position 1, and builds its seven wizard pages. The first three pages work on the job's
 * source options and the rest on the whole job options. For that reason the source options are
 * replaced with the HDA type before any page is created. The data management service is resolved
 * once, when the shared instance is constructed, and is handed to the progress page.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using Lantaria.DataManagement.Hda.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
    internal sealed class GuiHdaDataRepositoryStatisticsSourceTypeDescriptor : IGuiDataRepositoryStatisticsSourceTypeDescriptor
    {
        public static GuiHdaDataRepositoryStatisticsSourceTypeDescriptor Instance { get; } =
            new GuiHdaDataRepositoryStatisticsSourceTypeDescriptor();

        #region Implementation of IGuiDataRepositoryStatisticsSourceTypeDescriptor

        public string Name => Resource.Hda_Name;

        public string Description => string.Empty;

        public DataRepositoryType DataRepositoryType => HdaDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 1;

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(StatisticsDataManagementJobOptions options)
        {
            // This sort of sucks, but to change the source options type, we need to reset it before we pass it to everything else.
            if (!(options.SourceOptions is HdaDataRepositorySourceOptions))
                options.SourceOptions = new HdaDataRepositorySourceOptions();
            
            // The three HDA pages receive the SourceOptions object itself at construction.
            // Replacing SourceOptions after this point would leave them editing a detached object.
            // Tab indexes are fixed from 0 to 6 in page order.
            return new WizardContentPaneBase[]
            {
                new DataManagementHdaSelectionWizardControl(Resource.HdaStatisticsSourceSelectionPage_Instruction, options.SourceOptions) { TabIndex = 0 },
                new DataManagementHdaUpdateWizardControl(options.SourceOptions) { TabIndex = 1 },
                new DataManagementHdaUpdateProgressWizardControl(options.SourceOptions) { TabIndex = 2 },
                new StatisticsTimeRangeSelectionWizardControl(options) { TabIndex = 3 },
                new StatisticsOutputOptionsWizardControl(options) { TabIndex = 4 },
                new StatisticsSummaryWizardControl(options) { TabIndex = 5 },
                new StatisticsProgressWizardControl(_dataManagementService, options) { TabIndex = 6 }
            };
        }
        
        #endregion

        private readonly ILantariaDataManagementService _dataManagementService;

        /// <summary>
        /// This runs only once, from the static Instance initializer.
        /// </summary>
        private GuiHdaDataRepositoryStatisticsSourceTypeDescriptor()
        {
            _dataManagementService = PrismServiceProvider.Instance.GetService<ILantariaDataManagementService>();
        }
    }
}
