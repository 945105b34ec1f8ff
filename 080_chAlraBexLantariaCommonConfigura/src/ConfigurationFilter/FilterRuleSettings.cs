/*
 * Abstract base for the settings of each filter rule type. It holds the shared ComparisonOperator,
 * while each subclass declares which operators it accepts. Validation compares the chosen operator
 * against that list. Both constructors give the node the same localized name. The node registers
 * itself in the Machinery and DataStorage views, and its persistence definition is the base that
 * subclass definitions chain to.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Serializing;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.SensorConfiguration.Configuration.StaticConfigurationData;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public abstract class FilterRuleSettings : ConfigurationNode
	{
		#region Properties		
		[XmlAttribute]
		[LocalizedDisplayName(typeof(Localization.Packages.Common.LogicalExpression), nameof(Localization.Packages.Common.LogicalExpression.ComparisonOperator))]
		public ComparisonOperator ComparisonOperator
		{
			get => GetValue<ComparisonOperator>();
			set => SetValue(value);
		}

		/// <summary>
		/// Each subclass supplies this list. Validation and the type-change transform both consult
		/// it.
		/// </summary>
		public abstract IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; }
		#endregion

		#region Constructors
		protected FilterRuleSettings()
		{
			// The Guid constructor sets the same name, so loaded and new nodes are labelled alike.
			Name = Localization.Packages.Common.LogicalExpression.FilterSettings;
		}

		protected FilterRuleSettings(Guid id) : base(id)
		{
			Name = Localization.Packages.Common.LogicalExpression.FilterSettings;
		}
		#endregion

		#region ValidationRules
		public override ValidationRuleSet GetValidationRules()
		{
			var baseValidationRules = base.GetValidationRules();
			// The selector s => s.ComparisonOperator is built as an expression tree over the
			// property getter, so the rule receives an Expression rather than a compiled delegate.
			var expressionParameterRuleSource = Expression.Parameter(typeof(FilterRuleSettings), "s");
			var validationRules = new List<IValidationRule>
			{

				new AllowedValuesValidationRule<FilterRuleSettings, ComparisonOperator>((ValidationResultLevel)SensorScopeValidationResultLevel.NonissueOfTypeLantariaNotOk,
					Expression.Lambda<Func<FilterRuleSettings, ComparisonOperator>>(Expression.Property(expressionParameterRuleSource, typeof(FilterRuleSettings).GetProperty(nameof(ComparisonOperator)).GetMethod), expressionParameterRuleSource),
					s => s.SupportedComparisonOperators,
					_ => Localization.Packages.Common.LogicalExpression.InvalidComparisonType)
			};
			
			// The new rules are combined with the base node's rules into one set keyed by the
			// concrete runtime type.
			return new ValidationRuleSet(GetType(), validationRules, baseValidationRules);
		}
		#endregion

		#region Factory		

		public static readonly PersistedElementDefinition<FilterRuleSettings> PersistanceDefinition = new PersistedElementDefinition<FilterRuleSettings>(
			typeof(FilterRuleSettings).Name,
			new ObjectDefinition<FilterRuleSettings, ComparisonOperator>(nameof(ComparisonOperator), conf => conf.ComparisonOperator, (conf, o) => conf.ComparisonOperator = o, isAttribute:true),
			ConfigurationNode.PersistanceDefinition);

		public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.FilterRuleSettings;
		#endregion

		#region Configuration Methods

		public override void GetViews(List<ConfigurationView> views)
		{
			// Each view is added only if it is absent, so repeated calls never create duplicates.
			if (!views.Contains(ConfigurationView.Machinery))
			{
				views.Add(ConfigurationView.Machinery);
			}
			if (!views.Contains(ConfigurationView.DataStorage))
			{
				views.Add(ConfigurationView.DataStorage);
			}			
			// The base implementation runs after both views are added.
			base.GetViews(views);
		}
		#endregion

		#region ConfigurationNode Methods

		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			return Parent;
		}
		#endregion
	}
}
