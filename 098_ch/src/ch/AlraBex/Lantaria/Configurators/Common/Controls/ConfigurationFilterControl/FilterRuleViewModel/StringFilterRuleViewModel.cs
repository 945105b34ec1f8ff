using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class StringFilterRuleViewModel : FilterRuleViewModel
    {
        private readonly Func<ConfigurationFilterRule, IEnumerable<string>> _availableNamesGetter;

        public StringFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Func<ConfigurationFilterRule, IEnumerable<string>> availableNamesGetter, Color color)
            : base(configurationFilterRule, color)
        {
            _availableNamesGetter = availableNamesGetter;
        }

        public StringFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as StringFilterRuleSettings;

        public IEnumerable<string> AvailableNames => _availableNamesGetter?.Invoke(FilterRule) ?? new string[0];
    }
}
