/*
 * Presents a machine-state-active filter rule, exposing its settings typed as
 * MachineStateActiveFilterRuleSettings and a caller-supplied predicate over configuration nodes,
 * stored as TargetNodeSelector.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class MachineStateActiveFilterRuleSettingsViewModel : FilterRuleViewModel
    {
        public MachineStateActiveFilterRuleSettingsViewModel(ConfigurationFilterRule configurationFilterRule, Func<IConfigurationNode, bool> targetSelector, Color color)
            : base(configurationFilterRule, color)
        {
            TargetNodeSelector = targetSelector;
        }

        /// <summary>
        /// Null when the rule is null or holds settings of another type.
        /// </summary>
        public MachineStateActiveFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as MachineStateActiveFilterRuleSettings;
        public Func<IConfigurationNode, bool> TargetNodeSelector { get; set; }
    }
}
