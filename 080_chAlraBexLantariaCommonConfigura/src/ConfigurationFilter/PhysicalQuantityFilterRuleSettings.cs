using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    /// <summary>
    /// Settings for a rule that matches a physical quantity; like channel type, it accepts only
    /// equality and inequality.
    /// </summary>
    public class PhysicalQuantityFilterRuleSettings : FilterRuleSettings
    {
        #region Properties
        [LocalizedDisplayName(typeof(Localization.Packages.Common.LogicalExpression), nameof(Localization.Packages.Common.LogicalExpression.Value))]
        public PhysicalQuantity Value
        {
            get => GetValue<PhysicalQuantity>();
            set => SetValue(value);
        }
		#endregion

		#region Constructors
		/// <summary>
		/// New settings start as Equal on Unknown; the id constructor leaves both to be loaded.
		/// </summary>
		public PhysicalQuantityFilterRuleSettings()
		{
			Initialize();
		}

		public PhysicalQuantityFilterRuleSettings(Guid id) : base(id) { }
		#endregion

		#region Methods		

        private void Initialize()
        {
			ComparisonOperator = ComparisonOperator.Equal;
			Value = PhysicalQuantity.Unknown;
		}
		#endregion

		#region ValidationRules
		public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } = new[]
        {
            ComparisonOperator.Equal,
            ComparisonOperator.NotEqual
        };
		#endregion

		#region Factory

		/// <summary>
		/// Value is stored as an attribute on top of the base settings' definition, so the
		/// comparison operator is stored with it.
		/// </summary>
		private static readonly PersistedElementDefinition<PhysicalQuantityFilterRuleSettings> PersistanceDefinition = new PersistedElementDefinition<PhysicalQuantityFilterRuleSettings>(
            typeof(PhysicalQuantityFilterRuleSettings).Name,
            new ObjectDefinition<PhysicalQuantityFilterRuleSettings, PhysicalQuantity>(nameof(Value), n => n.Value, (n, v) => n.Value = v, isAttribute: true),
			id => new PhysicalQuantityFilterRuleSettings(id),
            FilterRuleSettings.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.PhysicalQuantityFilterRuleSettings;

        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// NOP
		}
		#endregion
	}
}
