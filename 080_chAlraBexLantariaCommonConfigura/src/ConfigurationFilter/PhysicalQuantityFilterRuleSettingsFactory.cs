/*
 * Creates physical-quantity settings through the parameterless constructor, so they start as
 * Unknown with Equal.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    public class PhysicalQuantityFilterRuleSettingsFactory : IFilterRuleSettingsFactory
    {
		#region Methods
		public FilterRuleSettings CreateFilterRuleSettings()
        {
            return new PhysicalQuantityFilterRuleSettings();
        }
		#endregion
	}
}
