/*
 * Configuration node for a gateway that reads CSV files from an input directory. It holds the
 * parsing settings (separator, timestamp column and pattern, time zone, encoding), two
 * file-removal flags and a collection of processing blocks. The static persistence definition maps
 * each setting to a named persisted property and rebuilds instances through the Guid constructor.
 * Processing blocks are reported as children and entities, can be removed as references, and are
 * cloned on copy. Validation checks the input directory, the processing blocks, and the CSV column
 * names gathered from every block's entities.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGateway : Gateway
    {
        private const char DEFAULT_CSV_SEPARATOR = ',';
        private const string DEFAULT_TIMESTAMP_COLUMN = "Timestamp";
        private const string DEFAULT_TIMESTAMP_PATTERN = "dd.MM.yyyy HH:mm:ss";

        #region Constructors

        /// <summary>
        /// Sets the defaults for a new gateway. The input directory is an "Input" subfolder of the
        /// process's current directory, so "/app" becomes "/app/Input". Initialize runs last so the
        /// block collection always exists.
        /// </summary>
        public CsvGateway()
        {
            InputDirectory = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "Input";
            CsvSeparator = DEFAULT_CSV_SEPARATOR;
            TimestampColumn = DEFAULT_TIMESTAMP_COLUMN;
            TimestampPattern = DEFAULT_TIMESTAMP_PATTERN;
            TimeZone = TimeZoneInfo.Utc;
            Encoding = Encoding.Default;
            RemoveSourceFile = true;
            RemoveInvalidFile = true;

            Initialize();
        }

        /// <summary>
        /// Used by the persistence factory. It sets none of the defaults, so properties keep their
        /// type defaults until persisted values are applied. It still creates the empty block
        /// collection.
        /// </summary>
        internal CsvGateway(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion

        #region Implémentation de la classe Configuration

        /// <summary>
        /// Each entry pairs a persisted name with a getter and a setter. Processing blocks are
        /// restored one by one through Add and Remove rather than by replacing the collection.
        /// Encoding is wrapped in EncodingWrapper when written and unwrapped when read. The base
        /// Gateway definition is passed so inherited gateway properties persist alongside these.
        /// </summary>
        public static readonly PersistedElementDefinition<CsvGateway> PersistanceDefinition = new PersistedElementDefinition<CsvGateway>(
        CsvGatewayConfigurationNodeTypeProvider.CsvGateway.Id.ToString(),
        new IPropertyDefinition<CsvGateway>[]
        {
            new CollectionDefinition<CsvGateway, CsvGatewayProcessingBlock>("ProcessingBlocks", a => a.ProcessingBlocks, (a, v) => a.ProcessingBlocks.Add(v), (n, v) => n.ProcessingBlocks.Remove(v), true),
            new ObjectDefinition<CsvGateway, string?>("InputDirectory", a => a.InputDirectory, (a, v) => a.InputDirectory = v, true),
            new ObjectDefinition<CsvGateway, bool>("RemoveSourceFile", a => a.RemoveSourceFile, (a, v) => a.RemoveSourceFile = v, true),
            new ObjectDefinition<CsvGateway, bool>("RemoveInvalidFile", a => a.RemoveInvalidFile, (a, v) => a.RemoveInvalidFile = v, true),
            new ObjectDefinition<CsvGateway, char>("CsvSeparator", a => a.CsvSeparator, (a, v) => a.CsvSeparator = v, true),
            new ObjectDefinition<CsvGateway, string?>("TimestampColumn", a => a.TimestampColumn, (a, v) => a.TimestampColumn = v, true),
            new ObjectDefinition<CsvGateway, string?>("TimestampPattern", a => a.TimestampPattern, (a, v) => a.TimestampPattern = v, true),
            new ObjectDefinition<CsvGateway, TimeZoneInfo>("TimeZone", a => a.TimeZone, (a, v) => a.TimeZone = v, true),
            new ObjectDefinition<CsvGateway, EncodingWrapper>("Encoding", a => new EncodingWrapper(a.Encoding), (a, v) => a.Encoding = v.Encoding, true)
        },
        a => new CsvGateway(a),
        Gateway.PersistanceDefinition,
        null);

        protected override ConfigurationNodeType NodeType => CsvGatewayConfigurationNodeTypeProvider.CsvGateway;

        public override Uri? Image => new Uri(IconsLibrary.FileDelimited);

        public string? InputDirectory { get; set; }

        public bool RemoveSourceFile { get; set; }

        public bool RemoveInvalidFile { get; set; }

        public char CsvSeparator { get; set; }

        public string? TimestampColumn { get; set; }

        public string? TimestampPattern { get; set; }

        public TimeZoneInfo? TimeZone { get; set; }

        /// <summary>
        /// Stored through the base class's named value store rather than a backing field, so reads
        /// and writes go through GetValue and SetValue.
        /// </summary>
        public ItemCollection<CsvGatewayProcessingBlock> ProcessingBlocks
        {
            get => GetValue<ItemCollection<CsvGatewayProcessingBlock>>(nameof(ProcessingBlocks));
            set => SetValue(value, nameof(ProcessingBlocks));
        }

        public Encoding Encoding { get; set; }

        #endregion

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Implementation of BaseObject

        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            ProcessingBlocks.ForEach(pb => pb.GetEntities(entities));
        }

        #endregion

        #region Implementation of ConfigurationNode

        /// <summary>
        /// Only a CsvGatewayProcessingBlock that is actually contained, checked by its Id, is
        /// removed. This node is added to modifiedObjects at most once. The base call always runs
        /// so references held by the base gateway are handled too.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool isModified = false;
            if (objToRemove is CsvGatewayProcessingBlock p)
            {
                if (ProcessingBlocks.Contains(p.Id))
                {
                    ProcessingBlocks.Remove(p);
                    isModified = true;
                }
            }
            if (isModified)
                if (!modifiedObjects.Contains(this))
                    modifiedObjects.Add(this);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        #endregion

        #region Implémentation de la classe ConfigurationNodeBase

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            ProcessingBlocks.ForEach(children.Add);
        }


        /// <summary>
        /// Base state is copied first. Settings are assigned directly, so the TimeZone and Encoding
        /// instances are shared with the source. Each processing block is obtained through the
        /// clone manager and appended, without clearing blocks already present.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is CsvGateway sourceGateway)
            {
                InputDirectory = sourceGateway.InputDirectory;
                RemoveSourceFile = sourceGateway.RemoveSourceFile; 
                RemoveInvalidFile = sourceGateway.RemoveInvalidFile;
                CsvSeparator = sourceGateway.CsvSeparator;
                TimestampColumn = sourceGateway.TimestampColumn;
                TimestampPattern = sourceGateway.TimestampPattern;
                TimeZone = sourceGateway.TimeZone;
                Encoding = sourceGateway.Encoding;

                foreach (var processingBlock in sourceGateway.ProcessingBlocks)
                {
                    ProcessingBlocks.Add(cloneManager.GetClone(processingBlock));
                }
                
            }
        }


        /// <summary>
        /// A disabled gateway returns before any check, including the base validation at the end.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            if (IsDisabled)
            {
                return;
            }
            this.ValidateProperty(a => a.InputDirectory, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.InputDirectoryIsEmpty, "InputDirectory",
                new StringWithLitteralValidator<CsvGateway>(string.Empty, ComparisonOperator.NotEqual, false), results);
            this.ValidateProperty(a => a.InputDirectory, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.InputDirectoryPathIsInvalid, "InputDirectory",
                new FolderValidator<CsvGateway>(), results);

            // Adds one not-equal check for each other CSV gateway in the same group, excluding
            // this one by Id. With two other CSV gateways, InputDirectory is checked twice, once
            // against each of their directories.
            GatewayGroup.Gateways.OfType<CsvGateway>().Where(g => !g.Id.Equals(Id)).ForEach(n => this.ValidateProperty(a => a.InputDirectory, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.InputDirectoryPathIsNonUnique, "InputDirectory",
                new StringWithLitteralValidator<CsvGateway>(n.InputDirectory, ComparisonOperator.NotEqual, false), results));


            // Counts only enabled blocks, so a gateway whose blocks are all disabled gets the
            // warning. It is a warning, not an activation error.
            this.ValidateProperty(g => g.ProcessingBlocks.Where(pb => !pb.IsDisabled), ValidationResultLevel.Warning, CsvGatewayValidationResultMessageProvider.GatewayHasNoProcessingBlocks, "ProcessingBlocks",
                new CountValidator<CsvGateway, CsvGatewayProcessingBlock>(ComparisonOperator.Greater, 0, CountValidator<CsvGatewayProcessingBlock>.IsNotLocalyDisabled), results);

            // Duplicate block names across all blocks, enabled or not, are an activation error.
            this.ValidateProperty(g => g.ProcessingBlocks.Select(e => e.Name), ValidationResultLevel.ActivationError, CsvGatewayValidationResultMessageProvider.GatewayContainsDuplicateProcessingBlocks, "ProcessingBlocks", new UniqueSequenceValidator<CsvGateway, string?>(), results);

            // The query is lazy, so it is re-evaluated each time a validator below reads it,
            // reflecting the current entities.
            var columnNames = ProcessingBlocks
                .SelectMany(pb => pb.Entities
                    .SelectMany(e => e.GetCsvColumnNames()))
                .Select(c => c.ToLower());// Cannot have columns with the same name but a different case

            this.ValidateProperty(g => columnNames, ValidationResultLevel.ActivationError, CsvGatewayValidationResultMessageProvider.GatewayContainsDuplicateColumnNames, "ProcessingBlocks", new UniqueSequenceValidator<CsvGateway, string>(), results);
            // The timestamp column is lowercased to match the lowercased column names. With the
            // default "Timestamp", an entity column named "TIMESTAMP" becomes "timestamp" and is
            // reported.
            this.ValidateProperty(g => columnNames, ValidationResultLevel.ActivationError, CsvGatewayValidationResultMessageProvider.GatewayCantContainsDataEntitiesColumnNamesEqualToTimeStamp, "ProcessingBlocks", new ContainsValidator<CsvGateway, string>(this.TimestampColumn.ToLower(), true), results);

            base.ValidateNode(results);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Shared by both constructors so ProcessingBlocks is never unset after construction.
        /// </summary>
        void Initialize()
        {
            ProcessingBlocks = new ItemCollection<CsvGatewayProcessingBlock>();
        }
        #endregion

    }
}
