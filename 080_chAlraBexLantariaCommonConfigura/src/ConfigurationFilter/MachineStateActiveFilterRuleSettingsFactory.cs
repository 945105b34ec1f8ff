/*
 * Creates machine-state settings through their parameterless constructor, as the factory interface
 * requires.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public class MachineStateActiveFilterRuleSettingsFactory : IFilterRuleSettingsFactory
	{
		#region Methods
		public FilterRuleSettings CreateFilterRuleSettings()
		{
			return new MachineStateActiveFilterRuleSettings();
		}
		#endregion
	}
}
