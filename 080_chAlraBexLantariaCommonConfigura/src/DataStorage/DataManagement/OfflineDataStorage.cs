/*
 * Holds the settings for writing stored data out to offline files: the total span of data kept,
 * the span each file covers, the target folder and file name pattern, compression, and report and
 * summary options, plus three child option nodes for selection, reduction and flagging. Every
 * value lives in the node's property store through GetValue/SetValue, and the static persistence
 * definition maps each one by name so it can be saved and loaded. The parameterless constructor
 * fills the scalar defaults and creates the child nodes, while the id constructor fills only the
 * scalar defaults. Validation runs two ways: ValidateNode adds results to a collection step by
 * step, and GetValidationRules builds a declarative rule set layered on the base rules. Both check
 * the file span bounds, the folder, the file name and the timestamp precision against the file
 * span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    /// <summary>
    /// The display name of this node comes from the "FileStorage" key of the machinery configurator
    /// resources rather than from the class name.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "FileStorage")]
    public class OfflineDataStorage : ConfigurationNode
    {
        #region Constants

        private const bool DEFAULT_IS_DISABLED = false;
        private const bool DEFAULT_USE_DEFAULT_FOLDER = true;
        private const bool DEFAULT_USE_DEFAULT_FILENAME = true;
        private const bool DEFAULT_USE_TWO_BYTE_FORMAT = false;
        private const bool DEFAULT_COMPRESS_OUTPUT_FILES = false;
        private const bool DEFAULT_USE_CUSTOM_COMPRESSION_COMMAND = false;
        /// <summary>
        /// Starting value of the custom compression command. The "&lt;Output file&gt;" and
        /// "&lt;Input files&gt;" tokens are left in the string as placeholders.
        /// </summary>
        private const string DEFAULT_CUSTOM_COMPRESSION_COMMAND = "\"C:\\Program Files\\WinRAR\\WinRAR.exe\" a -ep -df -y <Output file> <Input files>";
        private const bool DEFAULT_CREATE_LOG_REPORT_FILE = false;
        private const bool DEFAULT_CREATE_SUMMARY_FILE = true;
        private const string DEFAULT_FOLDER = @"<Database folder>\Offline data storage";
        /// <summary>
        /// Name pattern made of a database name placeholder, an underscore, a timestamp placeholder
        /// down to seconds and the ".vshda" extension, the same extension that IsValidFilePath
        /// checks for.
        /// </summary>
        private const string DEFAULT_FILENAME = @"<Database name>_<yyyyMMddHHmmss>.vshda";
        /// <summary>
        /// GetValidationRules substitutes this name for "&lt;Database name&gt;" so the file name
        /// can be parsed. IsValidFilePath does the opposite and replaces it with the helper's
        /// example name.
        /// </summary>
        private const string DATABASE_NAME_FOR_VALIDATION = "test";

        #endregion

        #region Fields (Static)

        /// <summary>
        /// Defaults written by Initialize: a total span of three days and a per-file span of one
        /// month.
        /// </summary>
        private static readonly Duration _defaultTotalDataSpan = new Duration(3, DurationUnit.Day);
        private static readonly Duration _defaultDataFileTimeSpan = new Duration(1, DurationUnit.Month);
        /// <summary>
        /// Upper bound for DataFileTimeSpan in GetValidationRules. It equals the one-month limit
        /// that ValidateNode hard-codes.
        /// </summary>
        private static readonly Duration _elteToFileTimeSpan = new Duration(1, DurationUnit.Month);

        #endregion

        #region Fields (Static Public)

        /// <summary>
        /// Maps each persisted property name to a getter and setter so the persistence layer can
        /// read and restore the node. The element name is taken by reflection from the declaring
        /// type, and loading goes through the Guid constructor. When a property is added, it also
        /// has to be added here and in CopyFrom, or it is neither saved nor copied.
        /// </summary>
        public static readonly PersistedElementDefinition<OfflineDataStorage> PersistanceDefinition = new PersistedElementDefinition<OfflineDataStorage>(
        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
        new IPropertyDefinition<OfflineDataStorage>[] {
            new ObjectDefinition<OfflineDataStorage, Duration>(nameof(TotalDataSpan), o => o.TotalDataSpan, (o, p) => o.TotalDataSpan = p),
            new ObjectDefinition<OfflineDataStorage, Duration>(nameof(DataFileTimeSpan), o => o.DataFileTimeSpan, (o, p) => o.DataFileTimeSpan = p),
            new ObjectDefinition<OfflineDataStorage, string>(nameof(Folder), o => o.Folder, ((o, p) => o.Folder = p)),
            new ObjectDefinition<OfflineDataStorage, string>(nameof(Filename), o => o.Filename, ((o, p) => o.Filename = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(UseDefaultFolder), o => o.UseDefaultFolder, ((o, p) => o.UseDefaultFolder = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(UseDefaultFilename), o => o.UseDefaultFilename, ((o, p) => o.UseDefaultFilename = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(UseTwoByteFormat), o => o.UseTwoByteFormat, ((o, p) => o.UseTwoByteFormat = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(CompressOutputFiles), o => o.CompressOutputFiles, ((o, p) => o.CompressOutputFiles = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(UseCustomCompressionCommand), o => o.UseCustomCompressionCommand, ((o, p) => o.UseCustomCompressionCommand = p)),
            new ObjectDefinition<OfflineDataStorage, string>(nameof(CustomCompressionCommand), o => o.CustomCompressionCommand, ((o, p) => o.CustomCompressionCommand = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(CreateLogReportFile), o => o.CreateLogReportFile, ((o, p) => o.CreateLogReportFile = p)),
            new ObjectDefinition<OfflineDataStorage, bool>(nameof(CreateSummaryFile), o => o.CreateSummaryFile, ((o, p) => o.CreateSummaryFile = p)),
            new ObjectDefinition<OfflineDataStorage, IDataSelectionOptions>(nameof(DataSelectionOptions), offlineDataStorage => offlineDataStorage.DataSelectionOptions, (rule, dataSelectionOptions) => rule.DataSelectionOptions = dataSelectionOptions),
            new ObjectDefinition<OfflineDataStorage, DataReductionOptions>(nameof(DataReductionOptions), offlineDataStorage => offlineDataStorage.DataReductionOptions, (rule, dataReductionOptions) => rule.DataReductionOptions = dataReductionOptions),
            new ObjectDefinition<OfflineDataStorage, IDataFlaggingOptions>(nameof(DataFlaggingOptions), offlineDataStorage => offlineDataStorage.DataFlaggingOptions, (rule, dataFlaggingOptions) => rule.DataFlaggingOptions = dataFlaggingOptions)
        },
        id => new OfflineDataStorage(id), ConfigurationNode.PersistanceDefinition);

        /// <summary>
        /// Lower bounds used by the declarative rules: each file must span at least one minute, and
        /// so must the total data span when its unit is a time unit.
        /// </summary>
        public static readonly Duration MinFileTimeSpan = new Duration(1, DurationUnit.Minute);
        public static readonly Duration MinTotalDataSpan = new Duration(1, DurationUnit.Minute);

        #endregion

        #region Properties (Non-Public)

        /// <summary>
        /// Identifies this node's kind to the configuration framework through the shared type
        /// provider.
        /// </summary>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.OfflineDataStorage;

        #endregion

        #region Properties (Public)

        /// <summary>
        /// Points the persistence layer at the static definition above, which holds the property
        /// map used for saving and loading.
        /// </summary>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Read-only value taken from the property store. The attribute ties it to the "Parent"
        /// property.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DataManagement DataManagement => GetValue<DataManagement>();

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(TotalDataSpan))]
        public Duration TotalDataSpan { get => GetValue<Duration>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "FileTimeSpan")]
        public Duration DataFileTimeSpan { get => GetValue<Duration>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "Location")]
        public string Folder { get => GetValue<string>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(Filename))]
        public string Filename { get => GetValue<string>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "UseDefaultLocation")]
        public bool UseDefaultFolder { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(UseDefaultFilename))]
        public bool UseDefaultFilename { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(UseTwoByteFormat))]
        public bool UseTwoByteFormat { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(CompressOutputFiles))]
        public bool CompressOutputFiles { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(UseCustomCompressionCommand))]
        public bool UseCustomCompressionCommand { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(CustomCompressionCommand))]
        public string CustomCompressionCommand { get => GetValue<string>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(CreateLogReportFile))]
        public bool CreateLogReportFile { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(CreateSummaryFile))]
        public bool CreateSummaryFile { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// The three child option nodes below are reported by GetChildren and replaced with clones
        /// in CopyFrom. ValidateNode reads the reduction and flagging options without null checks,
        /// so they must be assigned before validation.
        /// </summary>
        public IDataSelectionOptions DataSelectionOptions { get => GetValue<IDataSelectionOptions>(); set => SetValue(value); }

        public DataReductionOptions DataReductionOptions { get => GetValue<DataReductionOptions>(); set => SetValue(value); }

        public IDataFlaggingOptions DataFlaggingOptions { get => GetValue<IDataFlaggingOptions>(); set => SetValue(value); }

        /// <summary>
        /// Shortcut used by the range rule in ValidateNode. It throws if DataReductionOptions has
        /// not been assigned yet.
        /// </summary>
        public Duration DataReductionOptionsReductionInterval => DataReductionOptions.ReductionInterval;

        #endregion

        #region Constructors

        public OfflineDataStorage()
        {
            // Initialize runs first so the scalar defaults are in place before the child option
            // nodes are created.
            Initialize();
            DataSelectionOptions = new DataSelectionOptions();
            DataReductionOptions = new DataReductionOptions();
            DataFlaggingOptions = new DataFlaggingOptions();
        }

        /// <summary>
        /// Used by the persistence factory. Only scalar defaults are set here, so the three option
        /// properties stay unassigned until something sets them, such as the persisted definition's
        /// setters.
        /// </summary>
        public OfflineDataStorage(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// Adds the DataStorage view at most once, even when the caller's list already holds it,
        /// and then lets the base class add its own views.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }
            base.GetViews(views);
        }

        public static bool IsValidFolderPath(string directoryPath)
        {
            // "<Database folder>", with or without a leading backslash, is replaced by the common
            // application data root. The placeholder's angle brackets would otherwise fail the
            // path check.
            directoryPath = directoryPath.Replace(@"\<Database folder>", DatabaseNameParser.Roots.CommonApplicationData).Replace(@"<Database folder>", DatabaseNameParser.Roots.CommonApplicationData);
            // Once the placeholder has been replaced with a real root, the check is an ordinary
            // folder path check.
            return PathEx.IsValidFolderPath(directoryPath, false);
        }

        /// <summary>
        /// Before the check, every occurrence of "test" in the file path is replaced with the
        /// helper's example name, and "&lt;Database folder&gt;" in the directory is replaced the
        /// same way. The result then goes to the repository file name check with the ".vshda"
        /// extension, and the built name is discarded.
        /// </summary>
        public static bool IsValidFilePath(string filePath, string directoryPath, out string error)
        {
            filePath = filePath.Replace(DATABASE_NAME_FOR_VALIDATION, OfflineDataStorageHelper.EXAMPLE_DB_NAME);
            directoryPath = directoryPath.Replace(@"<Database folder>", OfflineDataStorageHelper.EXAMPLE_DB_NAME);
            return PathEx.GetDataRepositoryFileName(filePath, directoryPath, ".vshda", false, out error, out var _);
        }

        public int GetNumberOfDataFiles()
        {
            // The helper may return null, for example when the two spans cannot be related to each
            // other. The caller then receives 0 instead of null.
            var files = OfflineDataStorageHelper.GetNumberOfDataFiles(TotalDataSpan, DataFileTimeSpan);
            return files ?? 0;
        }

        #endregion

        #region Methods (Non-Public)

        /// <summary>
        /// Checks run in a fixed order. The three file span bounds come first, then the folder, and
        /// only when the folder is valid the file name and its timestamp placeholder. After that
        /// come the reduction checks, which apply only when reduction is on, and last the flagging
        /// check.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Two limits apply: the numeric part of the span must be at least 0.5 in whatever unit
            // it carries, and as a duration it must be at least one minute.
            this.ValidateProperty(x => x.DataFileTimeSpan.Value, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataFileTimeSpanValueTooSmall, "DataFileTimeSpanValueTooSmall", new ComparisonValidator<OfflineDataStorage, double>(ComparisonOperator.GreaterOrEquals, 0.5), results);
            this.ValidateProperty(x => x.DataFileTimeSpan, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataFileTimeSpanTooSmall, "DataFileTimeSpanValueTooSmall", new ComparisonValidator<OfflineDataStorage, Duration>(ComparisonOperator.GreaterOrEquals, new Duration(1, DurationUnit.Minute)), results);
            // The file span may be at most one month, matching _elteToFileTimeSpan. All three
            // span checks report under the same key.
            this.ValidateProperty(x => x.DataFileTimeSpan, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataFileTimeSpanTooBig, "DataFileTimeSpanValueTooSmall", new ComparisonValidator<OfflineDataStorage, Duration>(ComparisonOperator.LessOrEqual, new Duration(1, DurationUnit.Month)), results);

            var folderPathValid = IsValidFolderPath(Folder);
            this.ValidateProperty(_ => folderPathValid, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.FolderNotValid, "LocationNotValid", new ComparisonValidator<OfflineDataStorage, bool>(ComparisonOperator.Equal, true), results);
            if (folderPathValid)
            {
                // A fixed name replaces the "<Database name>" placeholder so the parser sees a
                // concrete file name. It reports two separate results, one for the whole name and
                // one for the timestamp placeholder alone, and each gets its own result below.
                var filenameValid = StampedFileName.TryCreateStampedFileName(Filename.Replace("<Database name>", "Database"), out var stampedFileName, out var isPlaceHolderValid);
                this.ValidateProperty(_ => isPlaceHolderValid, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.TimestampPlaceHolderNotValid, "FilenameNotValid", new ComparisonValidator<OfflineDataStorage, bool>(ComparisonOperator.Equal, true), results);
                this.ValidateProperty(_ => filenameValid, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.FilenameNotValid, "FilenameNotValid", new ComparisonValidator<OfflineDataStorage, bool>(ComparisonOperator.Equal, true), results);

                // The parsed name can be null when parsing fails, and then the precision warning
                // is skipped.
                if (stampedFileName is not null)
                {
                    // The precision the file span calls for is compared with the precision of the
                    // timestamp placeholder. A mismatch is only a warning and does not block
                    // activation.
                    var dataFileTimeSpanPrecision = DataFileTimeSpan.ToStampedFileNamePrecision();

                    this.ValidateProperty<IConfigurationNode, StampedFileNamePrecision>(_ => stampedFileName.GetTimestampPlaceHolderPrecision(), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.TimestampPlaceHolderPrecisionTooLow, "FilenameNotValid", new TimestampPlaceHolderPrecisionValidator(dataFileTimeSpanPrecision), results);
                }
            }

            if (DataReductionOptions.ReduceData)
            {
                // With reduction on, at least one of CopyFirst, CopyMax or CopyMin must be
                // selected, otherwise an activation error is added.
                this.ValidateProperty(c => c.DataReductionOptions.CopyFirst || c.DataReductionOptions.CopyMax || c.DataReductionOptions.CopyMin,
                       ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataReductionSelectAtLeastOneOption, "DataReductionSelectAtLeastOneOption",
                       new ComparisonValidator<OfflineDataStorage, bool>(ComparisonOperator.Equal, true), results);

                // The reduction interval, converted to a TimeSpan, must lie between the reduction
                // options' MinDuration and MaxDuration.
                this.ValidateProperty(c => c.DataReductionOptionsReductionInterval.ToTimeSpan(),
                       ValidationResultLevel.ActivationError, "Reduction interval is out of range (max. one hour)",
                       new RangeValidator<OfflineDataStorage, TimeSpan>(DataReductionOptions.MinDuration, true, DataReductionOptions.MaxDuration, true), results);
            }

            // Passes when flagging is off, or when at least one trigger has at least one
            // triggering value. For example, ShouldFlag set to true with an empty trigger list, or
            // with two triggers that have no values, gives false and an activation error.
            this.ValidateProperty(c => !c.DataFlaggingOptions.ShouldFlag || c.DataFlaggingOptions.Triggers.Any(t => t.TriggeringValues.Any()),
            ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataFlaggingSelectAtLeastOneSeverityAndAlarm, "DataFlaggingSelectAtLeastOneSeverityAndAlarm",
                        new ComparisonValidator<OfflineDataStorage, bool>(ComparisonOperator.Equal, true), results);
        }

        /// <summary>
        /// Exposes the three option nodes as children of this node. None of them is checked for
        /// null here.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.Add(DataSelectionOptions);
            children.Add(DataFlaggingOptions);
            children.Add(DataReductionOptions);
        }

        /// <summary>
        /// This node always belongs to the DataStorage view, and any other view is decided by the
        /// base class.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.DataStorage))
            {
                return true;
            }
            return base.IsInView(view);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base copy runs first. The rest runs only when the source is also an
            // OfflineDataStorage, and any other source type gets just the base copy.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is OfflineDataStorage dataStorage)
            {
                TotalDataSpan = dataStorage.TotalDataSpan;
                DataFileTimeSpan = dataStorage.DataFileTimeSpan;
                Folder = dataStorage.Folder;
                Filename = dataStorage.Filename;
                UseDefaultFolder = dataStorage.UseDefaultFolder;
                UseDefaultFilename = dataStorage.UseDefaultFilename;
                UseTwoByteFormat = dataStorage.UseTwoByteFormat;
                CompressOutputFiles = dataStorage.CompressOutputFiles;
                UseCustomCompressionCommand = dataStorage.UseCustomCompressionCommand;
                CustomCompressionCommand = dataStorage.CustomCompressionCommand;
                CreateLogReportFile = dataStorage.CreateLogReportFile;
                CreateSummaryFile = dataStorage.CreateSummaryFile;

                // Each child option node is assigned the result of CloneUsingDefinitions instead
                // of the source's own instance. Scalar and Duration values above are assigned
                // directly.
                DataSelectionOptions = dataStorage.DataSelectionOptions.CloneUsingDefinitions();
                DataFlaggingOptions = dataStorage.DataFlaggingOptions.CloneUsingDefinitions();
                DataReductionOptions = dataStorage.DataReductionOptions.CloneUsingDefinitions();
            }
        }

        /// <summary>
        /// Declarative counterpart of ValidateNode. The rules check the folder, the timestamp
        /// placeholder, the file name, both file span bounds, the total span minimum and a
        /// precision warning. They are combined with the base class rules into one set keyed by the
        /// runtime type.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseValidationRules = base.GetValidationRules();

            var ruleSet = new List<IValidationRule>
            {
                new GenericRule<OfflineDataStorage, string>(ValidationResultLevel.ActivationError,
                    _ => Localization.Packages.Common.DataManagement.InvalidLocation,
                    o => o.Folder,
                    (_, folder) => DataManagement.IsValidFolderPath(folder),
                    null, o => o.Folder),
                new GenericRule<OfflineDataStorage, string>(ValidationResultLevel.ActivationError,
                    _ => Localization.Packages.Common.DataManagement.InvalidTimestampPlaceHolder,
                    o => o.Filename,
                    (_, filename) => StampedFileName.IsTimestampPlaceholderValid(filename), null, o => o.Filename),
                new GenericRule<OfflineDataStorage, string>(ValidationResultLevel.ActivationError,
                    _ => Localization.Packages.Common.DataManagement.InvalidFileName,
                    o => o.Filename,
                    (_, filename) => StampedFileName.TryCreateStampedFileName(filename.Replace("<Database name>", DATABASE_NAME_FOR_VALIDATION), out var _, out var _), null, o => o.Filename),
                new ValueComparisonValidationRule<OfflineDataStorage>(ValidationResultLevel.ActivationError,
                    o => o.DataFileTimeSpan, _ => MinFileTimeSpan, ValueComparisonType.GreaterOrEquals,
                    _ => Localization.Packages.Common.DataManagement.InvalidFileTimeSpan),
                new ValueComparisonValidationRule<OfflineDataStorage>(ValidationResultLevel.ActivationError,
                    o => o.DataFileTimeSpan, _ => _elteToFileTimeSpan, ValueComparisonType.LessOrEquals,
                    _ => Localization.Packages.Common.DataManagement.MaximumDataFileTimeSpanDurationIsOneMonth),
                new ValueComparisonValidationRule<OfflineDataStorage>(ValidationResultLevel.ActivationError,
                    o => o.TotalDataSpan, o => MinTotalDataSpan, ValueComparisonType.GreaterOrEquals,
                    _ => Localization.Packages.Common.DataManagement.InvalidTotalDataSpan, offlineDataStorage => offlineDataStorage.TotalDataSpan.Unit.IsTimeUnit()),
                new ValueComparisonValidationRule<OfflineDataStorage>(ValidationResultLevel.Warning,
                    o => o.IsTimeStampPlaceholderPrecisionTooLow(), o => false, ValueComparisonType.Equals,
                    offlineDataStorage =>
                        string.Format(Localization.Packages.Common.DataManagement.TimestampPlaceholderPrecisionIsTooLow,
                            offlineDataStorage.GetTimestampPlaceholderMinimumPrecision()))
            };

            return new ValidationRuleSet(GetType(), ruleSet, baseValidationRules);
        }

        /// <summary>
        /// Writes the scalar defaults through the property setters: a three-day total span, a
        /// one-month file span, empty folder and file name strings with both default flags on, and
        /// no compression, custom command or log report, but with a summary file.
        /// </summary>
        private void Initialize()
        {
            IsDisabled = DEFAULT_IS_DISABLED;
            TotalDataSpan = _defaultTotalDataSpan;
            DataFileTimeSpan = _defaultDataFileTimeSpan;
            Folder = string.Empty;
            Filename = string.Empty;
            UseDefaultFolder = DEFAULT_USE_DEFAULT_FOLDER;
            UseDefaultFilename = DEFAULT_USE_DEFAULT_FILENAME;
            UseTwoByteFormat = DEFAULT_USE_TWO_BYTE_FORMAT;
            CompressOutputFiles = DEFAULT_COMPRESS_OUTPUT_FILES;
            UseCustomCompressionCommand = DEFAULT_USE_CUSTOM_COMPRESSION_COMMAND;
            CustomCompressionCommand = DEFAULT_CUSTOM_COMPRESSION_COMMAND;
            CreateLogReportFile = DEFAULT_CREATE_LOG_REPORT_FILE;
            CreateSummaryFile = DEFAULT_CREATE_SUMMARY_FILE;
        }

        /// <summary>
        /// Returns a boxed bool as IComparable so the value comparison rule can compare it with
        /// false. It is true only when the name parses and the placeholder's precision orders
        /// before the precision the file span calls for. A name that cannot be parsed gives false,
        /// so this warning stays silent for it.
        /// </summary>
        private IComparable IsTimeStampPlaceholderPrecisionTooLow()
        {
            if (StampedFileName.TryCreateStampedFileName(Filename.Replace("<Database name>", "Database"), out var stampedFileName, out _))
            {
                var timestampPlaceholderPrecision = stampedFileName.GetTimestampPlaceHolderPrecision();
                var dataFileTimeSpanPrecision = DataFileTimeSpan.ToStampedFileNamePrecision();

                return timestampPlaceholderPrecision.CompareTo(dataFileTimeSpanPrecision) < 0;
            }

            return false;
        }


        /// <summary>
        /// Used only to fill in the warning text. It gives the precision the file span calls for
        /// when the name parses with the example database name, and the enum's default value
        /// otherwise.
        /// </summary>
        private StampedFileNamePrecision GetTimestampPlaceholderMinimumPrecision()
        {
            if (StampedFileName.TryCreateStampedFileName(Filename.Replace("<Database name>", OfflineDataStorageHelper.EXAMPLE_DB_NAME), out _, out _))
            {
                return DataFileTimeSpan.ToStampedFileNamePrecision();
            }

            return default;
        }
        #endregion
    }
}
