
/*
 * Creates PhysicalValueFilterRuleSettings through their parameterless constructor for callers of
 * the factory interface.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public class MeasurementValueFilterRuleFactory : IFilterRuleSettingsFactory
	{
		#region Methods
		public FilterRuleSettings CreateFilterRuleSettings()
		{
			return new PhysicalValueFilterRuleSettings();
		}
		#endregion
	}
}
