using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class BearingNameFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.BearingName);
        }

        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new StringFilterRuleViewModel(configurationFilterRule, GetAvailableNames, color);
        }

        private IEnumerable<string> GetAvailableNames(ConfigurationFilterRule filterRule)
        {
            if (filterRule.Root is LantariaConfiguration lantariaConfiguration)
            {
                return lantariaConfiguration.MachineryContainerChildren
                    .SelectMany(m => m.FindAllChildrenOfType<Bearing>(true))
                    .Select(m => m.Name)
                    .Distinct();
            }
            return Enumerable.Empty<string>();
        }
    }
}
