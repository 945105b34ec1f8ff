/*
 * Declares the one method through which each rule-type factory creates default settings.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public partial interface IFilterRuleSettingsFactory
	{
		#region Methods
		FilterRuleSettings CreateFilterRuleSettings();
		#endregion
	}
}
