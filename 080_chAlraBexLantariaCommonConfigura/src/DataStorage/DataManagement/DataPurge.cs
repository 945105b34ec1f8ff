/*
 * Represents a database purge setting of the data-management node: how long data stays in the
 * online database, and whether a log report file and a summary file are written. Both constructors
 * apply the defaults: a three-month period, purge enabled, no log report and a summary file.
 * Copying takes these four values from the source. The node shows up in the DataStorage view, has
 * no children, adds one warning rule on the period to the base rules, and is persisted under the
 * element name OfflineDatabaseWarning with the base node definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules; 
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using MachineryTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;


namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    [LocalizedDisplayName(typeof(MachineryTexts), @"DatabasePurge")]
    public class DataPurge : ConfigurationNode
    {
        /// <summary>
        /// Default purge period of three months applied by Initialize; each Duration pairs an
        /// amount with a unit.
        /// </summary>
        private static readonly Duration _defaultOnlineDatabaseTimeSpan = new Duration(3d, DurationUnit.Month);
        private const bool DEFAULT_IS_DISABLED = false;
        private const bool DEFAULT_CREATE_LOG_REPORT_FILE = false;
        /// <summary>
        /// Only the summary file is on by default; the log report file is off.
        /// </summary>
        private const bool DEFAULT_CREATE_SUMMARY_FILE = true;

        #region ConfigurationNode overrides
        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.DataPurge; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Read from the stored values and marked as depending on Parent; there is no setter.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DataManagement DataManagement
        {
            get { return GetValue<DataManagement>("DataManagement"); }
        }
        #endregion

        #region Properties
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "PurgePeriod")]
        public Duration OnlineDatabaseTimeSpan
        {
            get { return GetValue<Duration>("OnlineDatabaseTimeSpan"); }
            set { SetValue(value, "OnlineDatabaseTimeSpan"); }
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "CreateLogReportFile")]
        public bool CreateLogReportFile
        {
            get { return GetValue<bool>("CreateLogReportFile"); }
            set { SetValue(value, "CreateLogReportFile"); }

        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "CreateSummaryFile")]
        public bool CreateSummaryFile
        {
            get { return GetValue<bool>("CreateSummaryFile"); }
            set { SetValue(value, "CreateSummaryFile"); }

        }
        #endregion

        #region Constructors

        public DataPurge()
        {
            Initialize();
        }

        public DataPurge(Guid id)
            : base(id)
        {
            Initialize();
        }
        #endregion

        #region ConfigurationNode overrides
        public override void GetViews(List<ConfigurationView> views)
        {
            if(!views.Contains(ConfigurationView.DataStorage))
                views.Add(ConfigurationView.DataStorage);
            base.GetViews(views);
        } 

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet baseSet = base.GetValidationRules();

            List<IValidationRule> rules = new List<IValidationRule>
                {
                    new ValueComparisonValidationRule<DataPurge>(ValidationResultLevel.Warning,
                                                                 purge => purge.OnlineDatabaseTimeSpan,
                                                                 purge =>
                                                                 new Duration(1, DurationUnit.Day),
                                                                 ValueComparisonType.GreaterOrEquals,
                                                                 purge => ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement.
                                                                     InvalideOnlineDatabaseTimeSpan,
                                                                 null)
                };

            // The new rule is combined with the base class rules for this runtime type.
            return new ValidationRuleSet(GetType(), rules, baseSet);

        }

        /// <summary>
        /// Left empty: a purge has no child nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {

        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Always in the DataStorage view; other views are decided by the base class.
            if (view.Equals(ConfigurationView.DataStorage))
                return true;
            return base.IsInView(view);
        }
        #endregion

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Only values are copied here, after the base copy; IsDisabled is an inherited
            // property but is copied explicitly, so a cloned purge keeps its enabled state.
            base.CopyFrom(sourceNode, cloneManager);

            var offlineCommonSource = sourceNode as DataPurge;
            if (offlineCommonSource != null)
            {
                IsDisabled = offlineCommonSource.IsDisabled;
                OnlineDatabaseTimeSpan = offlineCommonSource.OnlineDatabaseTimeSpan;
                CreateLogReportFile = offlineCommonSource.CreateLogReportFile;
                CreateSummaryFile = offlineCommonSource.CreateSummaryFile;
            }
        }

        private void Initialize()
        {
            // Called by both constructors, so a node created through the persistence factory also
            // starts with these defaults; stored values are applied through the setters in the
            // definition.
            IsDisabled = DEFAULT_IS_DISABLED;
            OnlineDatabaseTimeSpan = _defaultOnlineDatabaseTimeSpan;
            CreateLogReportFile = DEFAULT_CREATE_LOG_REPORT_FILE;
            CreateSummaryFile = DEFAULT_CREATE_SUMMARY_FILE;
        }

        #region Persistance

        public static readonly PersistedElementDefinition<DataPurge> PersistanceDefinition;

        static DataPurge()
        {
            // The element name OfflineDatabaseWarning differs from the class name. The three
            // property definitions map straight to the property setters, and IsDisabled is not
            // among them.
            PersistanceDefinition = new PersistedElementDefinition<DataPurge>(
                "OfflineDatabaseWarning",
                new IPropertyDefinition<DataPurge>[]
                    {
                        new ObjectDefinition<DataPurge, Duration>("OnlineDatabaseTimeSpan", n => n.OnlineDatabaseTimeSpan, (n, duration) => n.OnlineDatabaseTimeSpan = duration),
                        new ObjectDefinition<DataPurge, bool>("CreateLogReportFile", n => n.CreateLogReportFile, (n, b) => n.CreateLogReportFile = b),
                        new ObjectDefinition<DataPurge, bool>("CreateSummaryFile", n => n.CreateSummaryFile, (n, b) => n.CreateSummaryFile = b)
                    },
                id => new DataPurge(id),
                    baseDefinition: ConfigurationNode.PersistanceDefinition);
        }
        #endregion
    }
}
