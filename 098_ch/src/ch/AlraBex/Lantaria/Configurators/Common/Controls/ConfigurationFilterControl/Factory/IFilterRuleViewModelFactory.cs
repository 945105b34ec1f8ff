/*
 * Declares a factory that says which filter rule types it handles and builds a rule view model
 * from a rule and a color.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public interface IFilterRuleViewModelFactory
    {
        bool IsApplicable(FilterRuleType filterRuleType);
        FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color);
    }
}
