/*
 * Fails an OPC UA processing block whose publishing interval is below a configured minimum; every
 * other node passes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Localization.Packages.OpcUa;
namespace ch.AlraBex.Lantaria.Configuration.Validation;

public class PublishingIntervalValidator : Validator
{
    private readonly string _minimumPublishingInterval;

    public PublishingIntervalValidator(string minimumPublishingInterval)
    {
        _minimumPublishingInterval = minimumPublishingInterval;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
        // If the minimum cannot be parsed as a TimeSpan, every block fails. Otherwise a minimum of
        // "00:00:00.100" rejects a 50 ms interval and accepts 100 ms, since the comparison is
        // strictly less-than.
        if (configurationNode is OpcUaProcessingBlock opcUaProcessingBlock && (!TimeSpan.TryParse(_minimumPublishingInterval, out var result) || (TimeSpan)opcUaProcessingBlock.PublishingInterval < result))
        {
            return false;
        }
        return true;
    }
}
