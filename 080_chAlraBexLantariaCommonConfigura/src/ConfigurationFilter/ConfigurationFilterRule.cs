/*
 * Represents one numbered rule of a configuration filter. It pairs a FilterRuleType with a
 * FilterRuleSettings node that holds the operator and comparison value for that type. Changing the
 * rule type goes through the undo/redo manager and then replaces the settings with ones of the new
 * type, carrying over what fits through FilterRuleSettingsHelper. The settings node is the rule's
 * only child in the configuration tree, and the rule's name is derived from its number.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public class ConfigurationFilterRule : ConfigurationNode
	{
		#region Properties
		[LocalizedDisplayName(typeof(Localization.Packages.Common.LogicalExpression), nameof(Localization.Packages.Common.LogicalExpression.RuleNumber))]
		public int RuleNumber
		{
			get => GetValue<int>();
			set => SetValue(value);
		}
		[LocalizedDisplayName(typeof(Localization.Packages.Common.LogicalExpression), nameof(Localization.Packages.Common.LogicalExpression.FilterRuleType))]
		public FilterRuleType FilterRuleType
		{
			get => GetValue<FilterRuleType>();
			set
			{
				// The transaction opens before SetValue and commits after it, so the type change
				// is recorded as one undoable step whose message is built from the old and new
				// type.
				using var transaction = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<FilterRuleType>.GenerateMessage(typeof(ConfigurationFilterRule), nameof(FilterRuleType), FilterRuleType, value));
				SetValue(value);
				transaction.Commit();
			}
		}

		[LocalizedDisplayName(typeof(Localization.Packages.Common.LogicalExpression), nameof(Localization.Packages.Common.LogicalExpression.FilterSettings))]
		public FilterRuleSettings FilterSettings
		{
			get => GetValue<FilterRuleSettings>();
			set => SetValue(value);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every property unset, including FilterSettings.
		/// </summary>
		public ConfigurationFilterRule() { }

		public ConfigurationFilterRule(FilterRuleType filterRuleType, int filterRuleNumber)
		{
			RuleNumber = filterRuleNumber;
			FilterRuleType = filterRuleType;
			// Builds fresh default settings that match the rule type, using the factory registered
			// for that type.
			FilterSettings = FilterRuleSettingsFactoryFactory.Instance.GetFactory(filterRuleType).CreateFilterRuleSettings();
		}

		private ConfigurationFilterRule(Guid id) : base(id) { }
		#endregion

		#region Factory		

		public static readonly PersistedElementDefinition<ConfigurationFilterRule> PersistanceDefinition = new PersistedElementDefinition<ConfigurationFilterRule>(
			typeof(ConfigurationFilterRule).Name,
			new ObjectDefinition<ConfigurationFilterRule, int>(nameof(RuleNumber), n => n.RuleNumber, (n, v) => n.RuleNumber = v, isAttribute: true),
			new ObjectDefinition<ConfigurationFilterRule, FilterRuleType>(nameof(FilterRuleType), n => n.FilterRuleType, (n, v) => n.FilterRuleType = v, isAttribute: true),
			new ObjectDefinition<ConfigurationFilterRule, FilterRuleSettings>(nameof(FilterSettings), n => n.FilterSettings, (n, v) => n.FilterSettings = v, isAttribute: true),
			id => new ConfigurationFilterRule(id),
			ConfigurationNode.PersistanceDefinition);

		public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.FilterRule;

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// The settings node is the rule's only child, even when it is null.
			children.Add(FilterSettings);			
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			switch (propertyName)
			{
				case nameof(FilterRuleType):
					{
						// When either value is null, the settings are cleared. Otherwise new
						// settings of the new type are built, and the operator and value are
						// carried over where the old and new settings allow it.
						if(newValue == null || previousValue == null)
						{
							FilterSettings = null;
						}
						else
						{
							FilterSettings = FilterRuleSettingsHelper.TransformFilterRuleSettings(this, FilterRuleType);
						}
						break;
					}
				case nameof(Name):
					// The name always follows the rule number. For example, RuleNumber 3 yields
					// the localized filter-rule text followed by " 3".
					Name = $"{Localization.Packages.Common.LogicalExpression.FilterRule} {RuleNumber}";
					break;
			}
		}
		#endregion

		#region ConfigurationNode Methods

		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			// The view is ignored, so the parent is the same in every view.
			return Parent;
		}
		#endregion
	}
}
