using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class ChannelTypeFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.ChannelType);
        }

        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new ChannelTypeFilterRuleViewModel(configurationFilterRule, color);
        }
    }
}
