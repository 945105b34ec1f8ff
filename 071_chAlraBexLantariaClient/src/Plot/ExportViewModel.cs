/*
 * Exports plotted series to files. ExportViewModel loads a saved ViewExportConfiguration from the
 * user's application data folder and gets the configuration root and the selected data entity
 * identifiers through SetDataToExport. CreateExportWorker then builds one background worker. For a
 * full data export, the configured data entities are resolved, grouped by worker factory, and each
 * group gets its own worker. Per-view plot exports (images and, when the export is not a full data
 * export, selection data) become delegates keyed by their target file path. HasDataToExport checks
 * whether the current view export type would produce anything, and SaveExportConfiguration writes
 * the settings back to the same file.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.DataExport;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Holds the export configuration and the SeriesControls views that GetDocumentExportInfo,
    /// HasDataToExport and CreateExportWorker all read, so these properties must be set before
    /// those calls.
    /// </summary>
    public class ExportViewModel
    {
        static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ExportViewModel));

        #region Public

        /// <summary>
        /// Computed once in the constructor and used both for loading and for
        /// SaveExportConfiguration, so the settings are written back to the same file they were
        /// read from.
        /// </summary>
        private readonly string _exportConfigurationFilePath;

        private static ExportViewModel _instance;

        /// <summary>
        /// Created lazily on first access; the constructor is public, so further instances can
        /// exist, each loading its own copy of the saved configuration.
        /// </summary>
        public static ExportViewModel Instance => _instance ?? (_instance = new ExportViewModel());

        public ViewExportConfiguration ExportConfiguration { get; set; }

        public IEnumerable<ISeriesControlUI> SeriesControls { get; set; }

        public ExportViewModel()
        {
            _exportConfigurationFilePath = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData) + @"\exportConfiguration.xml";

            // A default configuration is used when nothing has been saved yet; if the file exists
            // but Deserialize throws, the exception reaches whoever creates the instance.
            ExportConfiguration = File.Exists(_exportConfigurationFilePath)
                ? ViewExportConfiguration.Deserialize(_exportConfigurationFilePath)
                : new ViewExportConfiguration();

            // Empty by default, so GetDocumentExportInfo returns an empty dictionary and
            // HasDataToExport returns false for Image until views are assigned.
            SeriesControls = Enumerable.Empty<ISeriesControlUI>();
        }

        /// <summary>
        /// Gives the CSV, Excel and Wave configurations the same root node and the same identifier
        /// array, so whichever of them becomes the active data export sees the current selection.
        /// Each series' ConfigurationNode is cast to IDataEntity, so a node of any other type
        /// throws InvalidCastException.
        /// </summary>
        public void SetDataToExport(IConfigurationRootNode configurationRootNode, IEnumerable<ISeries> series)
        {
            var identifiers = series.Select(e => ((IDataEntity)e.ConfigurationNode).Identifier).ToArray();
            ExportConfiguration.CsvExportConfiguration.ConfigurationRootNode = configurationRootNode;
            ExportConfiguration.CsvExportConfiguration.DataEntityIdentifiers = identifiers;
            ExportConfiguration.ExcelExportConfiguration.ConfigurationRootNode = configurationRootNode;
            ExportConfiguration.ExcelExportConfiguration.DataEntityIdentifiers = identifiers;
            ExportConfiguration.WavExportConfiguration.ConfigurationRootNode = configurationRootNode;
            ExportConfiguration.WavExportConfiguration.DataEntityIdentifiers = identifiers;
        }

        /// <summary>
        /// The seriesControls argument is only null-checked and checked for exporter support; the
        /// per-view export delegates are built from the SeriesControls property through
        /// GetDocumentExportInfo.
        /// </summary>
        public IBackgroundWorker CreateExportWorker(IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, IEnumerable<ISeriesControlUI> seriesControls)
        {
            if (seriesControls == null)
                throw new ArgumentNullException(nameof(seriesControls));

            // Check support:
            if (seriesControls.Any(p => p.ViewModel.PlotExporter == null))
            {
                // Lists each unsupported model type once per line; for example, two views of type
                // A and one of type B give "A" and "B" on separate lines.
                var notSupported = string.Join(Environment.NewLine, seriesControls
                    .Where(p => p.ViewModel.PlotExporter == null)
                    .Select(c => c.ViewModel.Model.Type.Name).Distinct());
                throw new NotSupportedException(Environment.NewLine + "Following types are not supported by ExportViewModel:" + Environment.NewLine + notSupported + "." + Environment.NewLine);
            }

            // create background workers for full data export:
            var exportWarningMessages = new List<string>();
            var workers = new List<IDataExportBackgroundWorker>();
            // Computed once and used twice: it decides whether full-data workers are created and
            // whether data files are skipped in the per-view loop below.
            var fullDataExport = HasFullDataExport(ExportConfiguration);
            if (fullDataExport)
            {
                // With an empty NewFolder the target is ExportPath itself; otherwise NewFolder is
                // placed under it, e.g. "C:\Exports" and "Run1" give "C:\Exports\Run1".
                string folder = string.IsNullOrEmpty(ExportConfiguration.ViewConfiguration.NewFolder) ?
                    ExportConfiguration.ViewConfiguration.ExportPath :
                    Path.Combine(ExportConfiguration.ViewConfiguration.ExportPath, ExportConfiguration.ViewConfiguration.NewFolder);
                EnsureFolderExists(folder);
                // The warnings list created above is replaced by the one filled with messages
                // about unsupported data entities.
                workers.AddRange(GetFullDataExportBackgroundWorkers(dataProvider, Path.Combine(ExportConfiguration.ViewConfiguration.ExportPath, folder), out exportWarningMessages));
            }

            // create individual delegates for plot exports (image & charting data):
            var exports = new Dictionary<string, Action>();
            // Each entry maps a view to its list of (export configuration, target file path)
            // pairs.
            foreach (var export in GetDocumentExportInfo(ExportConfiguration))
            {
                foreach (var exportFile in export.Value)
                {
                    // avoid double export of selection data if already exported with full data sets:
                    if ((exportFile.Item1.ExportType == ExportType.Csv ||
                         exportFile.Item1.ExportType == ExportType.Excel ||
                         exportFile.Item1.ExportType == ExportType.Wave) &&
                        fullDataExport)
                    {
                        continue;
                    }

                    // The target folder is created now, while the worker is being built, and not
                    // later when the delegate runs.
                    EnsureFileFolderExists(exportFile.Item2);
                    // The file path is the key, so Dictionary.Add throws ArgumentException when
                    // two views produce the same path, e.g. two views named "A/B" and "A-B" with
                    // the same export configuration.
                    exports.Add(exportFile.Item2, () =>
                    {
                        // Only runs when the worker invokes the delegate; it captures this
                        // iteration's view, configuration and path together with dataProvider and
                        // timeRanges.
                        export.Key.ViewModel.PlotExporter.Export(dataProvider, timeRanges, export.Key, exportFile.Item1, exportFile.Item2);
                    });
                }
            }
            // The warnings are passed along so the worker can report entities that were skipped.
            return new ExportViewBackgroundWorker(workers, new ReadOnlyDictionary<string, Action>(exports), exportWarningMessages);
        }

        /// <summary>
        /// Adds one entry for each view, even when its list is empty (e.g. for the Unknown view
        /// export type). A data file is added for Data or ImageAndData only when the active data
        /// export is not full; an image file is added for Image or ImageAndData. So ImageAndData
        /// with a non-full CSV export gives each view two files.
        /// </summary>
        public Dictionary<ISeriesControlUI, List<Tuple<IExportConfiguration, string>>> GetDocumentExportInfo(ViewExportConfiguration exportConfiguration)
        {
            var infoToExport = new Dictionary<ISeriesControlUI, List<Tuple<IExportConfiguration, string>>>();
            foreach (var view in SeriesControls)
            {
                string name = view.ViewModel.Model.Name;
                var filesToExport = new List<Tuple<IExportConfiguration, string>>();
                if (exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Data ||
                    exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.ImageAndData)
                {
                    var exportData = exportConfiguration.ActiveDataExportConfiguration;
                    if (!exportData.IsFullDataExport)
                    {
                        var generatedFilePath = GenerateName(name, exportData, exportConfiguration.ViewConfiguration);
                        filesToExport.Add(new Tuple<IExportConfiguration, string>(exportData, generatedFilePath));
                    }
                }
                if (exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Image ||
                    exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.ImageAndData)
                {
                    var generatedFilePath = GenerateName(name, exportConfiguration.ImagePlotExportConfiguration, exportConfiguration.ViewConfiguration);
                    filesToExport.Add(new Tuple<IExportConfiguration, string>(exportConfiguration.ImagePlotExportConfiguration, generatedFilePath));
                }
                // Throws ArgumentException if the same view appears twice in SeriesControls.
                infoToExport.Add(view, filesToExport);
            }
            return infoToExport;
        }

        public void SaveExportConfiguration()
        {
            ExportConfiguration.Serialize(_exportConfigurationFilePath);
        }

        /// <summary>
        /// Data without a full export needs at least one view that has series, while ImageAndData
        /// counts any view even without series. Enum values not listed throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool HasDataToExport(ViewExportConfiguration exportConfiguration)
        {
            switch (exportConfiguration.ViewConfiguration.ViewExportType)
            {
                case ViewExportType.Unknown:
                    return false;
                case ViewExportType.Image:
                    return SeriesControls.Any();
                case ViewExportType.Data:
                    return HasFullDataExport(exportConfiguration) 
                        ? HasFullDataToExport(exportConfiguration) 
                        : SeriesControls.Any(s => s.SortedSeries.Any());
                case ViewExportType.ImageAndData:
                    return SeriesControls.Any() || (HasFullDataExport(exportConfiguration) && HasFullDataToExport(exportConfiguration));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion // Public

        #region Private

        /// <summary>
        /// True only when the view export includes data and the active data configuration is a full
        /// export.
        /// </summary>
        private static bool HasFullDataExport(ViewExportConfiguration exportConfiguration)
        {
            return (exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Data ||
                    exportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.ImageAndData) &&
                   exportConfiguration.ActiveDataExportConfiguration.IsFullDataExport;
        }

        /// <summary>
        /// It checks if there are data entities to export in the configuration.
        /// Static Mode must also be taken into account
        /// </summary>
        private static bool HasFullDataToExport(ViewExportConfiguration exportConfiguration)
        {
            // For Wave, only waveform entities sampled at a fixed frequency count; static and
            // spectrum entities, which other export types accept, do not make this true.
            if (exportConfiguration.ActiveDataExportType == ExportType.Wave)
            {
                //Check all dataentities of "exportConfiguration.ActiveDataExportConfiguration" and see if any of them is a waveform in "Static" mode
                var waveformDataEntities = exportConfiguration.ActiveDataExportConfiguration.ConfigurationRootNode.GetEntities<IWaveformDataEntity>();

                return exportConfiguration.ActiveDataExportConfiguration.DataEntityIdentifiers
                    .Select(i => i.Id)
                    .Any(id => waveformDataEntities.TryGetValue(id, out var dataEntity) &&
                               dataEntity.Sampling.Mode == SamplingMode.FixedFrequency);
            }

            // For other types, any identifier that TryGetDataEntityToExport resolves is enough;
            // identifiers missing from the configuration are ignored, and an empty identifier list
            // gives false.
            var allDataEntities = exportConfiguration.ActiveDataExportConfiguration.ConfigurationRootNode.GetEntities<IDataEntity>();

            return exportConfiguration.ActiveDataExportConfiguration.DataEntityIdentifiers.Any(deId =>
                TryGetDataEntityToExport(deId.Id, allDataEntities, out _));
        }

        private static void EnsureFileFolderExists(string filePath)
        {
            // Path.GetDirectoryName returns null for a root path, which EnsureFolderExists then
            // skips.
            EnsureFolderExists(Path.GetDirectoryName(filePath));
        }

        private static void EnsureFolderExists(string folder)
        {
            // Directory.CreateDirectory also creates any missing parent folders, so nested export
            // paths need no extra steps.
            if (folder != null && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }

        /// <summary>
        /// If GetFileExtension returns ".csv", a document named "Rack/Slot1" becomes
        /// "Rack-Slot1.csv"; ViewConfiguration.GetFilePath then decides the folder.
        /// </summary>
        private static string GenerateName(string documentName, IExportConfiguration configuration, ViewConfiguration viewConfiguration)
        {
            var pureName = documentName + configuration.GetFileExtension();
            // In the case of OpenScada hierarchical name conventions in effect ( "/" are standard name separators), '/' char is not valid!
            pureName = pureName.Replace('/', '-');
            return viewConfiguration.GetFilePath(pureName);
        }

        #endregion // Private

        /// <summary>
        /// Returns true if the <see cref="IDataEntity"/> represented by given <paramref name="dataEntityId"/> is supported for data export. Otherwise false.
        /// NOTE: the supported <see cref="IDataEntity"/>s are static- and spectrum data entities, and waveforms in static mode,
        /// for which the <see cref="IWaveformPointDataEntity"/> sub data entity is returned.
        /// </summary>
        /// <param name="dataEntity"> Returns the corresponding <see cref="IDataEntity"/>, if the given <paramref name="dataEntityId"/> refers to a supported one. Else null.</param>
        private static bool TryGetDataEntityToExport(Guid dataEntityId, IReadOnlyDictionary<Guid,IDataEntity> dataEntities, out IDataEntity dataEntity)
        {
            // An identifier missing from the dictionary skips both checks and ends in the reset
            // below.
            if (dataEntities.TryGetValue(dataEntityId, out dataEntity))
            {
                // Will hold true if configured DE can directly provide data in X,Y form
                if (dataEntity is IStaticDataEntity || dataEntity is ISpectrumDataEntity)
                    return true;

                // Check if waveforms are configured 'statically' (Mode='Static'), in which case we have to request its child 'wd' type IWaveFormPoint DataEntity from the proper DataProvider.
                // Since these to have their own data identifiers (Id, Index)
                if (dataEntity is IWaveformDataEntity de && de.Sampling.Mode == SamplingMode.FixedFrequency)
                { 
                    // The out value is replaced by the child point entity, so callers export the
                    // sub entity, not the waveform itself.
                    dataEntity = de.GetSubDataEntity<IWaveformPointDataEntity>(DataEntitySubIdProvider.WaveformPointDataEntity);
                    if (dataEntity != null)
                        return true;
                }
            }
            // Reset because the out value may still hold an unsupported entity or the found
            // waveform at this point.
            dataEntity = null;
            return false;
        }

        /// <summary>
        /// Keeps the order of the identifiers. Resolved entities, which may be waveform sub
        /// entities, go into the result; entities that exist but are unsupported go into
        /// nonSupportedDataEntities. Duplicate identifiers would be added twice, which is why the
        /// caller passes distinct ones.
        /// </summary>
        private static List<IDataEntity> GetDataEntitiesToExport(IConfigurationRootNode configurationRootNode,
            IEnumerable<ILantariaDataEntityIdentifier> dataEntityIdentifiers,
            out List<IDataEntity> nonSupportedDataEntities)
        {
            nonSupportedDataEntities = new List<IDataEntity>();

            var dataEntities = new List<IDataEntity>();
            var nodes = configurationRootNode.GetEntities<IDataEntity>();
            foreach (var deId in dataEntityIdentifiers)
            {
                if (TryGetDataEntityToExport(deId.Id, nodes, out var dataEntity))
                { 
                    dataEntities.Add(dataEntity);
                }
                else
                {
                    _logger.Warning($"DataEntity with Id {deId.Id} not found in the configuration.");

                    // lookup original entity for statistic output purposes
                    nodes.TryGetValue(deId.Id, out var originalDataEntity);
                    // An identifier missing from the configuration only produces the log entry and
                    // no user-facing warning.
                    if (originalDataEntity != null)
                    {
                        nonSupportedDataEntities.Add(originalDataEntity);
                    }
                }
            }

            return dataEntities;
        }

        /// <summary>
        /// Returns null when no factory matches; the caller drops the null group, so those entities
        /// produce no worker and no warning.
        /// </summary>
        private static IExportBackgroundWorkerFactory GetExportBackgroundWorkerFactory(ViewExportConfiguration exportConfiguration, IDataEntity dataEntity)
        {
            return !ExportBackgroundWorkerFactoryManager.TryGetFactory(exportConfiguration, dataEntity, out var workerFactory) ?
                null :
                workerFactory;
        }

        /// <summary>
        /// Resolves the active configuration's entities, turns unsupported ones into warning
        /// messages, registers the rest with a name manager, and creates one worker per factory
        /// group, all writing into the given folder.
        /// </summary>
        private IEnumerable<IDataExportBackgroundWorker> GetFullDataExportBackgroundWorkers(IDataHandlingDataProvider dataProvider, string folder, out List<string> exportWarningMessages)
        {
            var exportConfiguration = ExportConfiguration.ActiveDataExportConfiguration;
            // Distinct relies on the equality of the identifier type to drop repeated selections.
            var dataEntities = GetDataEntitiesToExport(exportConfiguration.ConfigurationRootNode, exportConfiguration.DataEntityIdentifiers.Distinct(), out var nonSupportedDataEntities);

            // log data entities not supported for export
            exportWarningMessages = new List<string>();
            foreach (var nonSupportedDataEntity in nonSupportedDataEntities)
            {
                exportWarningMessages.Add(string.Format(Resources.ExportDataEntityNotSupported, 
                    nonSupportedDataEntity.Parent.Name, nonSupportedDataEntity.Name));
            }

            // create a hierarchical naming manager (to calculate paths for the exported DE)
            var hierarchicalNameManager = new HierarchicalNameManager(ConfigurationView.Hardware, "/", SeriesBase.NameHierarchyDefaultHiddenTypes, false, true);
            IEnumerable<HierarchicalNamedNode> treeNodes = dataEntities.Select(c => new HierarchicalNamedNode(c, null, null)).ToArray();
            hierarchicalNameManager.AddHierarchicalObjects(treeNodes);

            // create background workers for the supported DE
            var dataExportBackgroundWorkers = new List<IDataExportBackgroundWorker>();
            // Entities that share a factory end up in one group and so in one worker, e.g. three
            // entities with factory F and one with G give two workers.
            foreach (var pair in dataEntities.GroupBy(pair => GetExportBackgroundWorkerFactory(ExportConfiguration, pair))
                         .Where(g => g.Key != null))
            {
                var exportWorkerFactory = pair.Key;

                var exportInfos = GetExportDataInfos(pair.ToArray(), hierarchicalNameManager);

                // A group whose entities all lack an info factory, or whose factory returns null,
                // adds no worker.
                if (exportInfos.Any())
                {
                    // Every worker gets the same data provider, folder and whole view
                    // configuration; only the export infos differ.
                    var worker = exportWorkerFactory.CreateBackgroundWorker(dataProvider, exportInfos, ExportConfiguration, folder);
                    if(worker != null)
                        dataExportBackgroundWorkers.Add(worker);
                }
            }
            return dataExportBackgroundWorkers;
        }

        /// <summary>
        /// Returns infos in the order of the input entities and skips any entity without a matching
        /// info factory.
        /// </summary>
        private static IReadOnlyList<ExportDataInfo> GetExportDataInfos(IEnumerable<IDataEntity> dataEntities, HierarchicalNameManager hierarchicalNameManager)
        {
            var exportInfos = new List<ExportDataInfo>();
            foreach (var dataEntity in dataEntities)
            {
                // for input channels: re-generate value/path similar to how it would appear in the tree list. this includes: user labels
                var dePath = hierarchicalNameManager.GetNameWithFullPath(dataEntity, null, null);

                if (ExportDataInfoFactoryManager.TryGetFactory(dataEntity, out var exportInfoFactory))
                    exportInfos.Add(exportInfoFactory.CreateExportDataInfo(dataEntity, dePath));
            }
            return exportInfos;
        }
    }
}
