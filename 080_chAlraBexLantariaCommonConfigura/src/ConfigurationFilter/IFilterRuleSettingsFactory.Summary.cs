namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

/// <summary>
/// Creates a new FilterRuleSettings instance for a rule.
/// </summary>
public partial interface IFilterRuleSettingsFactory
{
}
