/*
 * Holds the destination-side settings of a data copy job and turns them into concrete output
 * names: the repository filename, its folder, and the log and summary file names derived from it.
 * Filenames are built in two stages. First $(MachineName) and $(SessionLocation) are replaced from
 * the job's source options. Then a bracketed <format> timestamp segment is filled from an
 * override, the start of the copy time range, or the execution time. The filename setter records
 * that format in TimestampPlaceholder, so timestamp handling depends on the filename having been
 * assigned. PopulateFrom maps offline storage settings, including retention, onto these options,
 * and GetRollingParameters takes a snapshot of the retention settings for file rolling.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using AccessProperty = ch.AlraBex.Lantaria.Persistance.Definitions.AccessProperty<ch.AlraBex.Lantaria.DataManagement.Common.Copy.DataCopyDestinationOptions>;

using System;
using System.Collections.Generic;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.FileRollManagement;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
    public abstract class DataCopyDestinationOptions : IDefinedObject
    {
        /// <summary>
        /// Suffixes appended to the destination filename, with its extension removed, to build the
        /// log and summary file names; which summary suffix is used follows SaveSummaryFileInJson
        /// at call time.
        /// </summary>
        private const string LOGFILE_POSTFIX = "_CopyJob.txt";
        private const string SUMMARYFILE_POSTFIX_TXT = "_Summary.txt";
        private const string SUMMARYFILE_POSTFIX_JSON = "_Summary.json";

        private string _destinationDataRepositoryFilename;
        /// <summary>
        /// Set by the constructor and by SetExecutionTime; ExecutionTime fills it only when it has
        /// no value.
        /// </summary>
        private DateTime? _executionTime;
        /// <summary>
        /// Explicit log and summary names set through SetLogReportFilename and SetSummaryFilename;
        /// when non-null they are returned as they are instead of the derived names.
        /// </summary>
        private string _getLogReportFilename;
        private string _getSummaryFilename;

        /// <summary>
        /// Maps each persisted property to a getter and setter by name; the three private fields at
        /// the end use PersistanceScope.Undefined, while DataCopyOptions and
        /// OverrideFilenameTimestampForPlaceHolder have no entry at all.
        /// </summary>
        public static readonly PersistedElementDefinition<DataCopyDestinationOptions> PersistanceDefinition = new PersistedElementDefinition<DataCopyDestinationOptions>(
           nameof(DataCopyDestinationOptions),
           [
              AccessProperty.Create(n => n.RollFileOptions, (n, v) => n.RollFileOptions = v),
              AccessProperty.Create(n => n.OverwriteFiles, (n, v) => n.OverwriteFiles = v),
              AccessProperty.Create(n => n.DataRepositoryFolder, (n, v) => n.DataRepositoryFolder = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Default)),
              AccessProperty.Create(n => n.CreateLogReportFile, (n, v) => n.CreateLogReportFile = v),
              AccessProperty.Create(n => n.DataRepositoryOptions, (n, v) => n.DataRepositoryOptions = v),
              AccessProperty.Create(n => n.CreateSummaryFile, (n, v) => n.CreateSummaryFile = v),
              AccessProperty.Create(n => n.DestinationDataRepositoryFilename, (n, v) => n.DestinationDataRepositoryFilename = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Default)),
              AccessProperty.Create(n => n.TimestampPlaceholder, (n, v) => n.TimestampPlaceholder = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Default)),
              AccessProperty.Create(n => n.FlaggingOptions, (n, v) => n.FlaggingOptions = v),
              AccessProperty.Create(n => n.UseBeginningOfRangeForPlaceHolder, (n, v) => n.UseBeginningOfRangeForPlaceHolder = v),
              AccessProperty.Create(n => n.CompressOutputFiles, (n, v) => n.CompressOutputFiles = v),
              AccessProperty.Create(n => n.UseCustomCompressionCommand, (n, v) => n.UseCustomCompressionCommand = v),
              AccessProperty.Create(n => n.CustomCompressionCommand, (n, v) => n.CustomCompressionCommand = v),
              AccessProperty.Create(n => n.SaveSummaryFileInJson, (n, v) => n.SaveSummaryFileInJson = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Default)),
              // Ignored properties
              AccessProperty.Create(n => n._executionTime, (n, v) => n._executionTime = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Undefined)),
              AccessProperty.Create(n => n._getLogReportFilename, (n, v) => n._getLogReportFilename = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Undefined)),
              AccessProperty.Create(n => n._getSummaryFilename, (n, v) => n._getSummaryFilename = v,
                 null,
                 new PropertyDefinitionConstraint(false, PersistanceScope.Undefined))
           ]);

        public virtual IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Destination type
        /// </summary>
        public abstract DataRepositoryType DestinationType { get; }

        /// <summary>
        /// Identifier of the destination
        /// </summary>
        public abstract IDataRepositoryIdentifier DataRepositoryIdentifier { get; }

        /// <summary>
        /// Copy options
        /// </summary>
        public CopyDataManagementJobOptions DataCopyOptions { get; internal set; }

        public DateTime ExecutionTime
        {
            get
            {
                // Fixes an empty field to the environment's current time on first read, so later
                // reads and the names built from them agree on one instant.
                if (!_executionTime.HasValue)
                {
                    _executionTime = LantariaEnvironment.Instance.Now;
                }
                return _executionTime.Value;
            }
            internal set
            {
                _executionTime = value;
            }
        }

        /// <summary>
        /// Rolling manager options
        /// </summary>
        public RollFileOptions RollFileOptions { get; internal set; }

        public IDataFlaggingOptions FlaggingOptions { get; set; }

        public bool OverwriteFiles { get; set; }

        /// <summary>
        /// Destination folder on the storage (it will be destination + DataRepositoryFolder).
        /// Supported place holder: $(SessionLocation)
        /// </summary>
        public string DataRepositoryFolder { get; set; }

        public DataRepositoryOptions DataRepositoryOptions { get; set; }

        public bool CreateLogReportFile { get; set; }

        public bool CreateSummaryFile { get; set; }

        /// <summary>
        /// Filename to use when creating the file into the storage.
        /// Supported place holders: $(MachineName) and timestamp, ex: <yyyy-MM-dd-ss> (timestamp precision will be up to the second)
        /// </summary>
        public string DestinationDataRepositoryFilename
        {
            get { return _destinationDataRepositoryFilename; }
            set
            {
                // The raw value is stored with its placeholders; $(MachineName) is expanded again
                // on every read in GetDestinationDataRepositoryFilename.
                _destinationDataRepositoryFilename = value;
                string formatPlaceholder;
                StampedFileName stampedFileName;
                bool hasPlaceHolder;
                
                // $(MachineName) is expanded before normalizing, so the timestamp format is
                // detected in the expanded name; only the format output is kept and the other two
                // outputs are discarded.
                PathEx.NormalizeDataRepositoryName(
                   ReplacePlaceHolders(this.GetFileNamePlaceHoldersToReplace(), _destinationDataRepositoryFilename),
                   out formatPlaceholder,
                   out stampedFileName,
                   out hasPlaceHolder);

                TimestampPlaceholder = formatPlaceholder;
            }
        }

        /// <summary>
        /// Format text of the timestamp placeholder found by the filename setter; null or empty
        /// turns off timestamp replacement in GetDestinationDataRepositoryFilename.
        /// </summary>
        public string TimestampPlaceholder { get; private set; }

        public bool UseBeginningOfRangeForPlaceHolder { get; set; }

        /// <summary>
        /// Use this timestamp to replace the timestamp place holder in output filename
        /// </summary>
        public DateTime? OverrideFilenameTimestampForPlaceHolder { get; set; }

        /// <summary>
        /// Tells if the exported files must be zipped.
        /// </summary>
        public bool CompressOutputFiles { get; set; }

        /// <summary>
        /// Tells if a custom compression command line should be used.
        /// </summary>
        public bool UseCustomCompressionCommand { get; set; }

        /// <summary>
        /// Command to be used to compress the exported files.
        /// </summary>
        public string CustomCompressionCommand { get; set; }

        /// <summary>
        /// Tells if the summary file will be saved in json format.
        /// </summary>
        public bool SaveSummaryFileInJson { get; set; }

        /// <summary>
        /// Starts with the current environment time, both log and summary files enabled, and fresh
        /// repository, retention and flagging option objects.
        /// </summary>
        protected DataCopyDestinationOptions()
        {
            _executionTime = LantariaEnvironment.Instance.Now;
            CreateLogReportFile = true;
            CreateSummaryFile = true;
            DataRepositoryOptions = new DataRepositoryOptions();
            RollFileOptions = new RollFileOptions();
            FlaggingOptions = new OldDataFlaggingOptions();
        }

        /// <summary>
        /// Returns the final destination to put the data after the Job ran.
        /// It does not include any timestamp place holder.
        /// </summary>
        public string GetFinalDestinationDataRepositoryFilename()
        {
            string timestamp;
            // Asks for placeholder replacement and discards the timestamp text it produced.
            return this.GetDestinationDataRepositoryFilename(out timestamp, true);
        }

        public string GetFinalDestinationDataRepositoryFolder()
        {
            // Expands $(SessionLocation) from the source location, or with an empty string when
            // DataCopyOptions or its SourceOptions is null.
            return ReplacePlaceHolders(this.GetLocationPlaceHoldersToReplace(), DataRepositoryFolder);
        }

        public string GetLogReportFilename(bool replacePlaceholder, bool includePath)
        {
            // An explicit name set through SetLogReportFilename wins and ignores both flags;
            // setting null brings back the derived name.
            return _getLogReportFilename
               ?? GetOutputFilename(replacePlaceholder, includePath, LOGFILE_POSTFIX);
        }

        public void SetLogReportFilename(string logReportFilename)
        {
            _getLogReportFilename = logReportFilename;
        }

        public string GetSummaryFilename(bool replacePlaceholder, bool includePath)
        {
            // Same override rule as the log name; the derived name ends in _Summary.json or
            // _Summary.txt.
            return _getSummaryFilename
               ?? GetOutputFilename(replacePlaceholder, includePath, SaveSummaryFileInJson ? SUMMARYFILE_POSTFIX_JSON : SUMMARYFILE_POSTFIX_TXT);
        }

        public void SetSummaryFilename(string summaryFilename)
        {
            _getSummaryFilename = summaryFilename;
        }

        public IRollingParameters GetRollingParameters()
        {
            // Copies the current retention values and resolved folder, so later changes to these
            // options do not reach the returned object.
            return new RollingParameters(this);
        }

        /// <summary>
        /// Returns the destination filename with the optionally replaced time place holder.
        /// </summary>
        /// <param name="timestamp"> Timestamp applied to the place holders</param>
        /// <param name="replacePlaceholders"> Tells if the place holders should be replaced in the returned value </param>
        /// <returns> The filename in the destination data repository with or without the place holders replaced. </returns>
        public string GetDestinationDataRepositoryFilename(out string timestamp, bool replacePlaceholders = false)
        {
            // Expansion happens on every call, so the result follows the current source name.
            var result = ReplacePlaceHolders(this.GetFileNamePlaceHoldersToReplace(), DestinationDataRepositoryFilename);

            // Stays empty unless a timestamp is actually formatted below.
            timestamp = string.Empty;

            if (replacePlaceholders && !string.IsNullOrEmpty(TimestampPlaceholder))
            {
                // Splitting on both angle brackets puts the format in element 1; e.g.
                // 'host_<yyyyMMdd>.db' gives 'host_', 'yyyyMMdd' and '.db'. Only the first
                // bracketed segment is used.
                var placeholders = result.Split(['<', '>']);
                // A name without any bracket yields a single element and is returned unchanged.
                if (placeholders.Length < 2)
                {
                    return result;
                }

                // Any exception here, from formatting with the bracket text or from computing the
                // range, returns the name with the placeholder still in it and timestamp empty,
                // because timestamp is assigned only after ToString succeeds.
                try
                {
                    // Priority: explicit override, then start of the copy time range, then
                    // execution time; each is converted to local time before formatting.
                    var use = this.OverrideFilenameTimestampForPlaceHolder;
                    DateTime ts;
                    if (use.HasValue)
                    {
                        ts = use.Value;
                        ts = ts.ToLocalTime();
                        timestamp = ts.ToString(placeholders[1]);
                    }
                    else if (this.UseBeginningOfRangeForPlaceHolder)
                    {
                        // Needs DataCopyOptions with its copy definition; the range is computed
                        // against the destination options' execution time, so SetExecutionTime
                        // shifts which range start is used.
                        var range = DataManagementHelper.CalculateAbsoluteUtcTimeRange(
                            this.DataCopyOptions.CopyDefinition.TimeRangeOptions,
                            this.DataCopyOptions.DestinationOptions.ExecutionTime);

                        ts = range.Min;
                        ts = ts.ToLocalTime();
                        timestamp = ts.ToString(placeholders[1]);
                    }
                    else
                    {
                        ts = this.ExecutionTime;
                        ts = ts.ToLocalTime();
                        timestamp = ts.ToString(placeholders[1]);
                    }
                }
                catch
                {
                    return result;
                }

                // Replaces every occurrence of the bracketed format; e.g. 'host_<yyyyMMdd>.db'
                // becomes 'host_' plus eight local date digits plus '.db'.
                return result.Replace("<" + placeholders[1] + ">", timestamp);
            }

            return result;
        }

        public virtual string GetSummaryOutputOptions()
        {
            // The base implementation contributes nothing; derived destinations can override it to
            // add their own text.
            return string.Empty;
        }

        public void SetExecutionTime(DateTime executionTime)
        {
            // Sets the instant used for timestamps and range calculation; set it before building
            // names so that all of them share that time.
            ExecutionTime = executionTime;
        }

        /// <summary>
        /// Copies the offline storage options related to the destination
        /// </summary>
        /// <param name="offlineDataStorage"></param>
        public virtual void PopulateFrom(OfflineDataStorage offlineDataStorage)
        {
            // Assigning the filename runs its setter, so TimestampPlaceholder is recomputed here,
            // with $(MachineName) expanded from whatever DataCopyOptions holds at this moment.
            DestinationDataRepositoryFilename = offlineDataStorage.Filename;
            DataRepositoryFolder = offlineDataStorage.Folder;
            CreateLogReportFile = offlineDataStorage.CreateLogReportFile;
            CreateSummaryFile = offlineDataStorage.CreateSummaryFile;
            CompressOutputFiles = offlineDataStorage.CompressOutputFiles;
            UseCustomCompressionCommand = offlineDataStorage.UseCustomCompressionCommand;
            CustomCompressionCommand = offlineDataStorage.CustomCompressionCommand;
            // Built-in compression is marked on the repository options only when no custom command
            // is used; with a custom command FileCompressed keeps its previous value.
            if (this.CompressOutputFiles && !this.UseCustomCompressionCommand)
            {
                this.DataRepositoryOptions.FileCompressed = true;
            }

            // Offline storage overwrites files and replaces any earlier retention settings with a
            // fresh object that keeps the newest files.
            OverwriteFiles = true;
            RollFileOptions = new RollFileOptions { KeepNewest = true };
            
            // The span's unit decides the roll mode, OR-ed onto the fresh object's default mode; a
            // size is stored in gigabytes, e.g. 2048 MB gives 2.0, which RollingParameters turns
            // back into bytes.
            if (offlineDataStorage.TotalDataSpan.Unit.GetUnitQuantity() == DurationUnitQuantity.DataSize)
            {
                RollFileOptions.RollFileMode |= RollFileMode.Size;
                RollFileOptions.MaxKeptSize = offlineDataStorage.TotalDataSpan.ToMegabytes() / 1024.0d; // GB
            }
            else if(offlineDataStorage.TotalDataSpan.Unit.GetUnitQuantity() == DurationUnitQuantity.Time)
            {
                RollFileOptions.RollFileMode |= RollFileMode.Duration;
                // A time span is stored through an explicit conversion to TimeSpan.
                RollFileOptions.MaxKeptDuration = (TimeSpan)offlineDataStorage.TotalDataSpan;
            }
            else
            {
                // Units that are neither size nor time are rejected after the earlier settings
                // have already been copied onto this object.
                throw new NotSupportedException();
            }

            FlaggingOptions = offlineDataStorage.DataFlaggingOptions;

            // Offline storage names files from the start of the copy range rather than from the
            // execution time.
            UseBeginningOfRangeForPlaceHolder = true;
        }
        
        private string GetOutputFilename(bool replacePlaceholder, bool includePath, string filePostfix)
        {
            string timestamp;
            // The name carries the formatted timestamp only when replacePlaceholder is true;
            // otherwise the <format> text stays in it.
            var name = this.GetDestinationDataRepositoryFilename(out timestamp, replacePlaceholder);

            // Drops the extension at the last dot, so 'host_<yyyyMMdd>.db' with the log suffix
            // becomes 'host_<yyyyMMdd>_CopyJob.txt'; a name such as '.db' leaves only the suffix,
            // and a name without a dot is kept whole.
            var lastIndexOfDot = name.LastIndexOfAny(['.']);
            if (lastIndexOfDot != -1)
            {
                name = name.Substring(0, lastIndexOfDot);
                if (string.IsNullOrWhiteSpace(name))
                {
                    name = string.Empty;
                }
            }

            var result = string.Empty;
            if (includePath)
            {
                // The resolved folder, with $(SessionLocation) expanded, is joined to the name
                // with a backslash separator.
                result = this.GetFinalDestinationDataRepositoryFolder() + "\\";
            }
            result = result + name + filePostfix;

            if (replacePlaceholder || string.IsNullOrEmpty(TimestampPlaceholder) || string.IsNullOrEmpty(timestamp))
            {
                return result;
            }
            return result.Replace(timestamp, "<" + TimestampPlaceholder + ">");
        }

        private Dictionary<string, string> GetFileNamePlaceHoldersToReplace()
        {
            // A missing DataCopyOptions or SourceOptions maps $(MachineName) to an empty string,
            // so the placeholder is removed rather than kept.
            return new Dictionary<string, string>
            {
                {"$(MachineName)", DataCopyOptions?.SourceOptions?.SourceName ?? string.Empty }
            };
        }

        private Dictionary<string, string> GetLocationPlaceHoldersToReplace()
        {
            return new Dictionary<string, string>
            {
                {"$(SessionLocation)", DataCopyOptions?.SourceOptions?.SourceLocation ?? string.Empty }

            };
        }

        private static string ReplacePlaceHolders(Dictionary<string, string> placeHoldersToReplace, string value)
        {
            // Applies each key in turn with an ordinal string Replace over the whole value; each
            // dictionary has one entry, so order plays no part.
            foreach (var ph in placeHoldersToReplace)
            {
                value = value.Replace(ph.Key, ph.Value);
            }

            return value;
        }
    }
}
