/*
 * Runs the inherited not-null check only when the block's sampling mode is OrderTracked. In any
 * other mode the || short-circuits and even a null property passes. The node must be an
 * XmcDynamicProcessingBlock.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class OrderTrackedNotNullValidator : NotNullValidator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        return ( (XmcDynamicProcessingBlock)configurationNode ).SamplingSettings.Mode != SamplingMode.OrderTracked
               || base.IsValid( configurationNode, property );
    }
}
