/*
 * Holds the settings of a filter rule that compares a physical quantity, and allows only Equal and
 * NotEqual. The parameterless constructor starts the rule at Unknown with Equal.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    public partial class PhysicalQuantityFilterRuleSettings : FilterRuleSettings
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
		public PhysicalQuantityFilterRuleSettings()
		{
			Initialize();
		}

		/// <summary>
		/// Skips Initialize, so no defaults are applied and only the name from the base constructor
		/// is set.
		/// </summary>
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
		/// <summary>
		/// Validation flags any other operator, and the type-change transform will not carry one
		/// over.
		/// </summary>
		public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } = new[]
        {
            ComparisonOperator.Equal,
            ComparisonOperator.NotEqual
        };
		#endregion

		#region Factory

		#endregion
	}
}
