/*
 * Event data for a switch of active configuration. It holds the previous configuration (null when
 * none was active), the new one and the node matching infos, all fixed at construction.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class ActiveConfigurationChangedEventArgs(
    LantariaConfiguration? previousConfiguration, 
    LantariaConfiguration newConfiguration,
    IEnumerable<ConfigurationNodeMatchingInfo> configurationNodeMatchingInfos) : 
    EventArgs
{
    public LantariaConfiguration? PreviousConfiguration { get; } = previousConfiguration;

    public LantariaConfiguration NewConfiguration { get; } = newConfiguration;

    /// <summary>
    /// Stored exactly as passed in. If the sequence is a deferred query, each read of this property
    /// runs it again.
    /// </summary>
    public IEnumerable<ConfigurationNodeMatchingInfo> ConfigurationNodeMatchingInfos { get; } = configurationNodeMatchingInfos;
}
