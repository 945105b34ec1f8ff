/*
 * Presents a measurement-severity filter rule, exposing its settings typed as
 * SeverityFilterRuleSettings and a caller-supplied predicate over configuration nodes, stored as
 * TargetNodeSelector.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class MeasurementSeverityFilterRuleViewModel : FilterRuleViewModel
    {
        public MeasurementSeverityFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Func<IConfigurationNode, bool> targetSelector, Color color)
            : base(configurationFilterRule, color)
        {
            TargetNodeSelector = targetSelector;
        }

        /// <summary>
        /// Null when the rule is null or holds settings of another type.
        /// </summary>
        public SeverityFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as SeverityFilterRuleSettings;
        public Func<IConfigurationNode, bool> TargetNodeSelector { get; set; }
    }
}
