using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class MachineStateActiveFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.MachineStateActive);
        }

        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new MachineStateActiveFilterRuleSettingsViewModel(configurationFilterRule, TargetNodeSelector, color);
        }

        private Func<IConfigurationNode, bool> TargetNodeSelector => node => node is IMachineState;
    }
}
