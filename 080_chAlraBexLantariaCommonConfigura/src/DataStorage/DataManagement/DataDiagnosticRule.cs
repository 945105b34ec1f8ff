using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    /// <summary>
    /// Represents an user defined data diagnostic rule.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.DiagnosticRule), nameof(Localization.Packages.Common.DiagnosticRule.DiagnosticRuleName))]
    public class DataDiagnosticRule :
        DataDiagnosticContainer, IConditionFormulaOwner
    {
        /// <summary>
        /// Definitions for persistence of <see cref="DataDiagnosticRule"/> instances.
        /// </summary>
        public static readonly PersistedElementDefinition<DataDiagnosticRule> PersistanceDefinition =
            new PersistedElementDefinition<DataDiagnosticRule>("DataDiagnosticRule",
                new IPropertyDefinition<DataDiagnosticRule>[]
                {new ObjectDefinition<DataDiagnosticRule, ConditionFormula.ConditionFormula>(nameof(ConditionFormula),
                    r => r.ConditionFormula,(r,
                        v) => r.ConditionFormula =
                    v, true)}, n => new DataDiagnosticRule(n),
                DataDiagnosticContainer.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType =>
            ConfigurationNodeTypeProvider.DiagnosticRule;

        /// <summary>
        /// Gets a reference to the parent <see cref="DataDiagnosticRuleGroup"/>.
        /// </summary>
        /// <value>
        /// The parent <see cref="DataDiagnosticRuleGroup"/>.
        /// </value>
        public DataDiagnosticRuleGroup Parent => GetValue<DataDiagnosticRuleGroup>();

        /// <summary>
        /// <para>
        ///  Gets the element definition of the <see cref="DataDiagnosticRule"/> type.
        /// </para>
        /// </summary>
        /// <value>
        ///  A reference to the element definition of this type.
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets or sets a <see cref="ConditionFormula.ConditionFormula"/> containing conditional
        /// formula to trigger a diagnostic of type user defined.
        /// </summary>
        /// <value>
        /// A <see cref="ConditionFormula.ConditionFormula"/> instance.
        /// </value>
        public ConditionFormula.ConditionFormula ConditionFormula
        {
            get => GetValue<ConditionFormula.ConditionFormula>();
            set => SetValue(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataDiagnosticRule"/> class.
        /// </summary>
        public DataDiagnosticRule()
        {
            // A new rule starts with one condition per level, in the order Information, Warning,
            // Error.
            ConditionFormula.ConditionFormula formula = (new ConditionFormula.ConditionFormula { Conditions = { new Condition { Level = LantariaEventLevel.Information }, new Condition { Level = LantariaEventLevel.Warning }, new Condition { Level = LantariaEventLevel.Error } } });
            // The id constructor skips this default, so loaded rules get their formula from
            // persistence.
            ConditionFormula = formula;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataDiagnosticRule"/> class.
        /// </summary>
        public DataDiagnosticRule(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Return the node matched with current condition formula
        /// </summary>
        /// <returns>The machinery nodes of the parent group.</returns>
        public IEnumerable<IConfigurationNode> GetCommonNodes() => Parent.MachineryNodes;

        /// <summary>
        /// Returns the node types against which the current node is valid.
        /// </summary>
        /// <returns>
        /// The node types against which the current node is valid.
        /// </returns>
        public IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes()
        {
            // Evaluated once and then enumerated up to four times by Any and All.
            var defaultNodes = GetCommonNodes();
            //machine train condition
            if (defaultNodes.Any() &&
                defaultNodes.All(node => node is MachineTrain))
            {
                return ConfigurationNodeHierarchicalFilters.DiagnosticRuleByMachineTrainEntityTypes;
            }
            //machine condition
            if (defaultNodes.Any() &&
                defaultNodes.All(node => node is Machine))
            {
                return ConfigurationNodeHierarchicalFilters.DiagnosticRuleByMachineEntityTypes;
            }
            // Mixed node kinds, or none at all, give no displayed node types.
            return Enumerable.Empty<ConfigurationNodeType>();
        }
        public ConfigurationView GetConfigurationView()
        {
            return ConfigurationView.Machinery;
        }
        /// <summary>
        /// Indicates if the current <see cref="ILantariaCloneable"/> is at the specified <see cref="ConfigurationView"/>
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>True, if the current <see cref="ILantariaCloneable"/> is in the specified <see cref="ConfigurationView"/>, False otherwise</returns>
        protected override bool IsInView(ConfigurationView view)
        {
            // A diagnostic rule also shows in DataStorage, in addition to whatever views the base
            // class reports.
            if (view.Equals(ConfigurationView.DataStorage))
                return true;
            return base.IsInView(view);
        }
        /// <summary>
        /// Returns the child nodes.
        /// </summary>
        /// <param name="children">The children.</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // A rule without a formula has no children; only the formula is exposed as a child.
            if (ConditionFormula != null)
                children.Add(ConditionFormula);
        }
    }
}
