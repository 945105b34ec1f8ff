/*
 * Standard processing of the custom dynamic block, in which the user picks an integrated physical
 * quantity that becomes the frequency-domain quantity. IntegratedPhysicalQuantity is saved on top
 * of the base definition, and the DC-domain quantity follows the input channel's physical
 * quantity. When the parent chain changes, the integrated quantity is reset to the sensor chain's
 * measured quantity if it is not among that quantity's possible measurement quantities. Whenever
 * the integrated quantity is set, every frequency-domain data entity takes it over and
 * parent-chain handling runs again. IntegrationCount is derived from the channel quantity and the
 * integrated quantity, and falls back to 0 when either is missing.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;

/// <summary>
/// Represents a class for handling standard dynamic processing.
/// </summary>
public class XmxCustomDynamicProcessingBlockStandardDynamicProcessing : XmxStandardDynamicProcessing, IDataEntityDcDomainOwner, IIntegrablePhysicalQuantityOwner
{
    /// <summary>
    /// The definition of the persisted element for the XmxCustomDynamicProcessingBlockStandardDynamicProcessing class.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxCustomDynamicProcessingBlockStandardDynamicProcessing> PersistanceDefinition =
        new(nameof(XmxCustomDynamicProcessingBlockStandardDynamicProcessing),
        new IPropertyDefinition<XmxCustomDynamicProcessingBlockStandardDynamicProcessing>[]
        {
            new ObjectDefinition<XmxCustomDynamicProcessingBlockStandardDynamicProcessing, PhysicalQuantity>(nameof(IntegratedPhysicalQuantity),
                                                 processing => processing.IntegratedPhysicalQuantity,
                                                 (processing, selectedPhysicalQuantity) => processing.IntegratedPhysicalQuantity = selectedPhysicalQuantity, true)
        }, id => new XmxCustomDynamicProcessingBlockStandardDynamicProcessing(id), XmxStandardDynamicProcessing.PersistanceDefinition);

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public PhysicalQuantity DcDomainPhysicalQuantity => InputChannel?.PhysicalQuantity;

    /// <inheritdoc />
    public PhysicalQuantity IntegratedPhysicalQuantity { get => GetValue<PhysicalQuantity>(nameof(IntegratedPhysicalQuantity)); set => SetValue(value, nameof(IntegratedPhysicalQuantity)); }

    /// <inheritdoc />
    public override PhysicalQuantity FrequencyDomainPhysicalQuantity => IntegratedPhysicalQuantity;

    /// <inheritdoc />
    public override int IntegrationCount => GetIntegrationCount();

    /// <summary>
    /// Initializes a new instance of the <see cref="XmxCustomDynamicProcessingBlockStandardDynamicProcessing"/> class.
    /// </summary>
    /// <param name="spectrumDefaultPreferredRectifier">Default preferred rectifier for spectrum.</param>
    public XmxCustomDynamicProcessingBlockStandardDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier)
        : base(spectrumDefaultPreferredRectifier)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmxCustomDynamicProcessingBlockStandardDynamicProcessing"/> class.
    /// </summary>
    /// <param name="id">Specific ID.</param>
    public XmxCustomDynamicProcessingBlockStandardDynamicProcessing(Guid id)
        : base(id)
    {
    }

    /// <inheritdoc />
    public DcDomainParameters GetDefaultDcDomainParameters()
    {
        // The default is a zero value in the channel quantity's default unit, with a fresh
        // Averaging object. DcDomainPhysicalQuantity is dereferenced for DefaultUnit, so an input
        // channel with a physical quantity is a precondition.
        return new DcDomainParameters(DcDomainPhysicalQuantity, new PhysicalValue(0, DcDomainPhysicalQuantity.DefaultUnit, true))
        {
            Averaging = new()
        };
    }

    /// <inheritdoc />
    public override void HandleParentChainChanged()
    {
        // The base handling runs first, so InputChannel and its sensor chain reflect the new
        // parent chain before the integrated quantity is checked.
        base.HandleParentChainChanged();
        // This check runs on every parent-chain change, including the one raised at the end of
        // UpdateFrequencyDomainParametersIntegratedPhysicalQuantity.
        UpdateIntegratedPhysicalQuantity();
    }

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // Only a change of this property is passed on to the data entities; every other property
        // is handled by the base alone.
        if (propertyName == nameof(IntegratedPhysicalQuantity))
        {
            // newValue is generic, so as yields null if it is not a PhysicalQuantity, and null is
            // then written into the frequency-domain parameters.
            UpdateFrequencyDomainParametersIntegratedPhysicalQuantity(newValue as PhysicalQuantity);
        }
    }

    private void UpdateIntegratedPhysicalQuantity()
    {
        // If there is no input channel or no sensor chain, this is null and the current integrated
        // quantity is kept.
        var measuredPhysicalQuantity = InputChannel?.SensorChain?.PhysicalQuantity;

        // The value is replaced only when the measured quantity exists and its possible
        // measurement quantities do not contain the current integrated quantity. For example, a
        // quantity picked for an earlier sensor and not offered by the new sensor's quantity X is
        // replaced by X.
        if (measuredPhysicalQuantity is not null && !measuredPhysicalQuantity.GetMeasurementPossiblePhysicalQuantities().Contains(IntegratedPhysicalQuantity))
        {
            // Assigning goes through SetValue and so through HandleAfterNewValueSet. That updates
            // the data entities and calls HandleParentChainChanged, which enters this check again.
            IntegratedPhysicalQuantity = measuredPhysicalQuantity;
        }
    }

    private void UpdateFrequencyDomainParametersIntegratedPhysicalQuantity(PhysicalQuantity physicalQuantity)
    {
        // Only static data entities whose domain parameters are FrequencyDomainParameters are
        // changed. Time-domain entities, such as the default true-RMS scalar, keep their
        // parameters.
        foreach (var frequencyDomainParameter in GetDataEntities().OfType<IDomainStaticDataEntity>().Select(e => e.DomainParameters).OfType<FrequencyDomainParameters>())
        {
            frequencyDomainParameter.PhysicalQuantity = physicalQuantity;
        }
        // Parent-chain handling is run again so that the base logic and
        // UpdateIntegratedPhysicalQuantity are re-evaluated after the change.
        HandleParentChainChanged();
    }

    private int GetIntegrationCount()
    {
        // This uses the input channel's own physical quantity, not the sensor chain's quantity
        // that UpdateIntegratedPhysicalQuantity compares against.
        var physicalQuantity = InputChannel?.PhysicalQuantity;

        if (physicalQuantity is not null && IntegratedPhysicalQuantity != null)
        {
            // The count comes from the input quantity's GetIntegrationCount, measured against the
            // integrated quantity.
            return physicalQuantity.GetIntegrationCount(IntegratedPhysicalQuantity);
        }

        // The count is 0 when there is no input channel, the channel has no physical quantity, or
        // no integrated quantity is set.
        return 0;
    }
}
