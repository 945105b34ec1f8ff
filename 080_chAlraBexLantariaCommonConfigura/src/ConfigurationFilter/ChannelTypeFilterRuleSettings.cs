/*
 * Holds the settings of a filter rule that compares against a channel type, and allows only Equal
 * and NotEqual as operators. A new instance starts as Dynamic with Equal. Instances rebuilt from
 * persisted data go through the Guid constructor, which skips these defaults so the stored values
 * apply. The persistence definition writes Value as an attribute and chains to the base settings
 * definition, which carries the comparison operator.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Serializing;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public class ChannelTypeFilterRuleSettings : FilterRuleSettings
	{
		#region Properties
		[LocalizedDisplayName(typeof(Localization.Packages.Common.LogicalExpression), nameof(Localization.Packages.Common.LogicalExpression.Value))]
		public ChannelType Value
		{
			get => GetValue<ChannelType>();
			set => SetValue(value);
		}

		/// <summary>
		/// The base validation rule reads this list and flags any ComparisonOperator that is not in
		/// it.
		/// </summary>
		public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } = new[]
		{
			ComparisonOperator.Equal,
			ComparisonOperator.NotEqual
		};
		#endregion

		#region Constructors
		public ChannelTypeFilterRuleSettings()
		{
			Initialize();
		}

		public ChannelTypeFilterRuleSettings(Guid id) : base(id) { }
		#endregion

		#region Methods
		private void Initialize()
		{
			Value = ChannelType.Dynamic;
			ComparisonOperator = ComparisonOperator.Equal;
		}
		#endregion

		#region Factory

		public static readonly PersistedElementDefinition<ChannelTypeFilterRuleSettings> PersistanceDefinition = new PersistedElementDefinition<ChannelTypeFilterRuleSettings>(
			typeof(ChannelTypeFilterRuleSettings).Name,
			new ObjectDefinition<ChannelTypeFilterRuleSettings, ChannelType>(nameof(Value), n => n.Value, (n, v) => n.Value = v, isAttribute: true),
			id => new ChannelTypeFilterRuleSettings(id),
			FilterRuleSettings.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ChannelTypeFilterRuleSettings;

		public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// A channel-type setting is a leaf node and has no child configuration nodes.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// NOP			
		}
		#endregion
	}
}
