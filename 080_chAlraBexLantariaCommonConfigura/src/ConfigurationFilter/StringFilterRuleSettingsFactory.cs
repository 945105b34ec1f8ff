/*
 * Creates StringFilterRuleSettings through their parameterless constructor for callers of the
 * factory interface.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    public class StringFilterRuleSettingsFactory : IFilterRuleSettingsFactory
    {
		#region Factory Methods
		public FilterRuleSettings CreateFilterRuleSettings()
        {
            return new StringFilterRuleSettings();
        }
		#endregion
	}
}
