/*
 * Describes the HDF source type for the statistics wizard and builds its sequence of pages. A
 * single static instance exists, and its private constructor resolves the data management service
 * once from the Prism service provider. CreateWizardPages first makes sure the job options carry
 * HDF source options. It then builds seven pages in order: source selection, update notice, update
 * progress, time range, output options, summary and statistics progress. Both update pages share
 * the same options.SourceOptions object.
 */
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using Lantaria.DataManagement.Hdf.Copy.Options;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform;

internal sealed class DataManagementHdfControllerUiDescriptor : IGuiDataRepositoryStatisticsSourceTypeDescriptor
{
    private readonly ILantariaDataManagementService _dataManagementService;

    public string Name => Resource.Hdf_Name;
    public string Description => string.Empty;
    public ch.AlraBex.Lantaria.DataRepository.DataRepositoryType DataRepositoryType => ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepositoryIdentifier.DataRepositoryType;
    public int SortIndex => 2;
    private DataManagementHdfControllerUiDescriptor()
    {
        // Resolved once, when Instance is created; only the final statistics progress page
        // receives it.
        _dataManagementService = ((IServiceProvider)PrismServiceProvider.Instance).GetService<ILantariaDataManagementService>();
    }

    public IEnumerable<ch.AlraBex.Lantaria.Controls.WizardContentPaneBase> CreateWizardPages(StatisticsDataManagementJobOptions options)
    {
        // Source options of any other type are replaced by new HDF options, while existing HDF
        // options are kept. Both update pages take options.SourceOptions and check its source type
        // in their constructors.
        if (options.SourceOptions is not HdfDataRepositorySourceOptions)
        {
            options.SourceOptions = new HdfDataRepositorySourceOptions();
        }

        // Array order is the page order; TabIndex values 1 to 6 follow it, and the selection page
        // keeps its default.
        return new ch.AlraBex.Lantaria.Controls.WizardContentPaneBase[]
        {
            // Page 1 - Select source
            new DataManagementHdfSelectionWizardControl(Resource.HdfStatisticsSourceSelectionPage_Instruction, options),

            // Page 2 - Update the source HDF.
            new DataManagementHdfUpdateWizardControl(options.SourceOptions){TabIndex = 1},

            // Page 3 - Update progress
            new DataManagementHdfUpdateProgressWizardControl(options.SourceOptions){TabIndex = 2},

            // Page 4 - Select Time range
            new StatisticsTimeRangeSelectionWizardControl(options){TabIndex = 3},

            //Page 5 - Output Options
            new StatisticsOutputOptionsWizardControl(options){TabIndex = 4},

            //Page 6 - Summary
            new StatisticsSummaryWizardControl(options){TabIndex = 5},

            //Page 7 - Statistics generation progress
            new StatisticsProgressWizardControl(_dataManagementService, options){TabIndex = 6}
        };
    }

    /// <summary>
    /// Created during type initialization, which also runs the service lookup in the private
    /// constructor.
    /// </summary>
    public static DataManagementHdfControllerUiDescriptor Instance { get; } = new();
}
