using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class MeasurementTypeFilterRuleViewModel : FilterRuleViewModel
    {
        public MeasurementTypeFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
            : base(configurationFilterRule, color)
        {
            SupportedMeasurementTypes = Enum.GetValues(typeof(MeasurementType)).Cast<MeasurementType>().ToList();
        }

        public MeasurementTypeFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as MeasurementTypeFilterRuleSettings;

        public IEnumerable<MeasurementType> SupportedMeasurementTypes { get; }
    }
}
