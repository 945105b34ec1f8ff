/*
 * Plain holder with four settable properties and no logic, grouping a configuration node, its
 * state, an exception and extra text.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

public class ConfigurationResult
{
    public string AdditionalInfo { get; set; }

    public Exception Exception { get; set; }

    public ConfigurationNode ConfigurationNode { get; set; }

    public ConfigurationState ConfigurationState { get; set; }
}
