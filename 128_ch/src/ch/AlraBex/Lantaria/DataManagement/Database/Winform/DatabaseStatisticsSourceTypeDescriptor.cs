/*
 * Describes the database as a source for statistics jobs, following the same pattern as the copy
 * descriptor but building a longer wizard. CreateWizardPages first makes sure the job options hold
 * database source options. It then returns five pages in order: database selection, time range,
 * output options, summary and progress. The selection page lists only the service's queryable
 * statistics identifiers that are database identifiers. Every page shares the same options object,
 * so choices made on earlier pages reach the later ones, and only the progress page also receives
 * the service. The service is looked up once, when the shared instance is created.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Database.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Service;

using Lantaria.DataManagement.Database.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Winform
{
    internal sealed class DatabaseStatisticsSourceTypeDescriptor : IGuiDataRepositoryStatisticsSourceTypeDescriptor
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        private DatabaseStatisticsSourceTypeDescriptor()
        {
            this._dataManagementService = ServiceProvider.Instance.GetService<ILantariaDataManagementService>();
        }

        public static DatabaseStatisticsSourceTypeDescriptor Instance { get; } = new DatabaseStatisticsSourceTypeDescriptor();

        public string Name => Resource.CymeDorDb_Name;

        public string Description => string.Empty;

        public DataRepositoryType DataRepositoryType => DatabaseDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 0;

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(StatisticsDataManagementJobOptions options)
        {
            // ensure options
            if (!(options.SourceOptions is DatabaseDataRepositorySourceOptions))
            {
                // Source options of any other type are replaced, so the selection page always
                // receives database options to edit.
                options.SourceOptions = new DatabaseDataRepositorySourceOptions();
            }
            return new WizardContentPaneBase[]
            {
                new DataManagementDatabaseSelectionWizardControl(
                    options.SourceOptions,
                    _dataManagementService.StatisticsOperations.GetQueryableStatisticsDataRepositoryIdentifiers().OfType<DatabaseDataRepositoryIdentifier>(),
                    Resource.DatabaseStatisticsSourceSelectionPage_Instruction,
                    showDatabaseComboBox: true),
                new StatisticsTimeRangeSelectionWizardControl(options){TabIndex = 1},
                new StatisticsOutputOptionsWizardControl(options){TabIndex = 2},
                new StatisticsSummaryWizardControl(options){TabIndex = 3},
                new StatisticsProgressWizardControl(_dataManagementService, options){TabIndex = 4}
            };
        }
    }
}
