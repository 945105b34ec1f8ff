using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class MeasurementValueFilterRuleViewModel : FilterRuleViewModel
    {
        public MeasurementValueFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Func<IConfigurationNode, bool> targetSelector, Color color)
            : base(configurationFilterRule, color)
        {
            TargetNodeSelector = targetSelector;
        }

        public PhysicalValueFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as PhysicalValueFilterRuleSettings;

        public Func<IConfigurationNode, bool> TargetNodeSelector { get; set; }
    }
}
