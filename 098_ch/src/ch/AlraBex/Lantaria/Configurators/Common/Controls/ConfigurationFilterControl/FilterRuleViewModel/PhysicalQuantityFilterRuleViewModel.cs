using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class PhysicalQuantityFilterRuleViewModel : FilterRuleViewModel
    {
        public PhysicalQuantityFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
            : base(configurationFilterRule, color)
        {
        }

        public PhysicalQuantityFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as PhysicalQuantityFilterRuleSettings;
    }
}
