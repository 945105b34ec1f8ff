/*
 * Creates channel-type settings through the parameterless constructor, so they start as Dynamic
 * with Equal.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public class ChannelTypeFilterRuleSettingsFactory : IFilterRuleSettingsFactory
	{
		#region Methods
		public FilterRuleSettings CreateFilterRuleSettings()
		{
			return new ChannelTypeFilterRuleSettings();
		}
		#endregion
	}
}
