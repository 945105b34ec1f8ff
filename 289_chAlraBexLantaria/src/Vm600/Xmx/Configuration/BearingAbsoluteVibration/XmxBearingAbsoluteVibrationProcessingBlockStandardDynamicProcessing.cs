/*
 * Standard dynamic processing for the bearing absolute vibration block. It adds only its own
 * persistence entry and a narrower domain list to the inherited behaviour. Domains allows the time
 * and frequency domains only and builds a new two-item array on each read. The rectifier
 * constructor hands the preferred default spectrum rectifier to the base, as the monitoring
 * section does. The Guid constructor serves the persistence factory.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using Rectifier = ch.AlraBex.Lantaria.Rectifier;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;

public class XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing : XmxStandardDynamicProcessing
{
    #region Fields

    /// <summary>
    /// No own properties; chained to the standard processing definition so inherited settings
    /// persist.
    /// </summary>
    public new static readonly PersistedElementDefinition<XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing> PersistanceDefinition
        = new PersistedElementDefinition<XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing>(
            typeof(XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing).FullName, new IPropertyDefinition<XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing>[0], id => new XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing(id),
            XmxStandardDynamicProcessing.PersistanceDefinition);

    #endregion

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override IEnumerable<DataEntityDomain> Domains => new[]
    {
        DataEntityDomain.TimeDomain, DataEntityDomain.FrequencyDomain,
    };


    public XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier) : base(spectrumDefaultPreferredRectifier)
    {
    }

    public XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing(Guid id) : base(id)
    {
    }
}
