/*
 * Creates MeasurementTypeFilterRuleSettings through their parameterless constructor for callers of
 * the factory interface.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public class MeasurementTypeFilterRuleSettingsFactory : IFilterRuleSettingsFactory
	{
	    #region Factory Methods
		public FilterRuleSettings CreateFilterRuleSettings()
		{
			return new MeasurementTypeFilterRuleSettings();
		}
		#endregion
	}
}
