/*
 * Presents a channel-type filter rule. It exposes the rule's settings typed as
 * ChannelTypeFilterRuleSettings, and a list that pairs each of three channel types with localized
 * display text, kept in ChannelType key order by the SortedList.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel
{
    public class ChannelTypeFilterRuleViewModel : FilterRuleViewModel
    {
        public ChannelTypeFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
            : base(configurationFilterRule, color)
        {
            SupportedChannelTypes = new SortedList<ChannelType, string>
            {
                { ChannelType.Dynamic, InputChannel.ChannelType_Dynamic },
                { ChannelType.Tacho, InputChannel.ChannelType_Tacho },
                { ChannelType.QuasiStatic, InputChannel.ChannelType_QuasiStatic }
            };
        }

        /// <summary>
        /// Null when the rule is null or its settings are of another type.
        /// </summary>
        public ChannelTypeFilterRuleSettings FilterSettings => FilterRule?.FilterSettings as ChannelTypeFilterRuleSettings;

        public SortedList<ChannelType, string> SupportedChannelTypes { get; set; }
    }
}
