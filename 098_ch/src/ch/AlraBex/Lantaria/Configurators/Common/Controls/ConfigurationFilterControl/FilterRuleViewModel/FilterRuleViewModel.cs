/*
 * Serves as the base for the filter rule view models, holding the rule and its display color, both
 * set only in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public abstract class FilterRuleViewModel : LantariaViewModel
    {
        protected FilterRuleViewModel(ConfigurationFilterRule filterRule, Color color)
        {
            FilterRule = filterRule;
            FilterRuleColor = color;

            // Read once from the rule's settings, so the constructor needs FilterRule and its
            // FilterSettings to be non-null, and later changes of settings are not reflected here.
            SupportedComparisonOperators = FilterRule.FilterSettings.SupportedComparisonOperators;
        }

        public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.ComparisonOperator> SupportedComparisonOperators { get;}

        public ConfigurationFilterRule FilterRule
        {
            get => GetValue<ConfigurationFilterRule>();
            private set => SetValue(value);
        }

        public Color FilterRuleColor
        {
            get => GetValue<Color>();
            private set => SetValue(value);
        }
    }
}
