/*
 * Defines the monitoring section of a bearing absolute vibration block. It holds a standard and an
 * auxiliary dynamic processing, both built with the scaled peak-peak band-RMS rectifier, and seeds
 * five default data entities on the standard processing. Its display name is a fixed localized
 * text, and writes to it are ignored. The parameterless constructor has to assign
 * StandardProcessing before AddDefaultDataEntities runs, because every entity is added to that
 * processing and built from its default parameters. The Guid constructor, used by the persistence
 * factory, creates no processings or entities.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;

public class XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection : XmxDynamicWithProcessingsProcessingBlockMonitoringSection,
    IXmxShaftAbsoluteVibrationSingleChannelMonitoringSection
{
    #region Fields

    public new static readonly PersistedElementDefinition<XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection> PersistanceDefinition
        = new PersistedElementDefinition<XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection>(
            typeof(XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection).FullName, new IPropertyDefinition<XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection>[0], id => new XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection(id),
            XmxDynamicWithProcessingsProcessingBlockMonitoringSection.PersistanceDefinition);

    #endregion

    #region Properties

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection;


    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override string Name
    {
        // Always returns the same localized section name, whatever was assigned.
        get => Localization.Packages.Vm600.ProcessingBlocks.MonitoringSectionName;
        set
        {
            // the name cannot be explicitly set
        }
    }

    public new XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing StandardProcessing
    {
        // Casts the base processing; throws InvalidCastException if another processing type was
        // stored.
        get => (XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing)base.StandardProcessing;
        set => base.StandardProcessing = value;
    }

    #endregion

    #region Constructors

    public XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection()
    {
        StandardProcessing = new XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing(
            SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);
        // Uses the same rectifier as the standard processing, but the auxiliary processing starts
        // disabled.
        AuxiliaryProcessing = new XmxAuxiliaryDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
            {IsDisabled = true};

        // Must follow the StandardProcessing assignment, since the method dereferences it on every
        // step.
        AddDefaultDataEntities();
    }

    public XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection(Guid id) : base(id)
    {
    }
    #endregion

    #region Methods
    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Lists only this section's two processings, standard first, and skips any that are null.
        // The base implementation is not called, so nothing it would add appears here.
        if (StandardProcessing != null)
        {
            children.Add(StandardProcessing);
        }

        if (AuxiliaryProcessing != null)
        {
            children.Add(AuxiliaryProcessing);
        }
    }

    #endregion



    #region calculation

    private void AddDefaultDataEntities()
    {
        // First default entity: a time-domain true RMS scalar on output number 0.
        StandardProcessing.StaticDataEntities.Add(new XmxScalarDomainDataEntity(
            new TimeDomainParameters {Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms})
            {
                IsAutoNaming = true, 
                MeasurementOutputNumber = 0
            });

        // A vector entity with the unchanged single-frequency defaults, also on output number 0.
        StandardProcessing.StaticDataEntities.Add(
            new XmxVectorDomainDataEntity(StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency))
            {
                IsAutoNaming = true,
                MeasurementOutputNumber = 0
            });

        // The cast throws InvalidCastException if the single-frequency default is not
        // FrequencyDomainFrequencyParameters. A separate call is made for each entity that gets
        // changed.
        var frequencyParameters1 = (FrequencyDomainFrequencyParameters) StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency);

        // Keeps the default unit and sets the value to 2; this entity goes on output number 1.
        frequencyParameters1.Frequency =
            new PhysicalValue(2, frequencyParameters1.Frequency.Unit, true);

        StandardProcessing.StaticDataEntities.Add(new XmxVectorDomainDataEntity(frequencyParameters1)
        {
            IsAutoNaming = true,
            MeasurementOutputNumber = 1
        });

        var frequencyParameters2 = (FrequencyDomainFrequencyParameters) StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency);

        // Same pattern with the value 3, for output number 2.
        frequencyParameters2.Frequency =
            new PhysicalValue(3, frequencyParameters2.Frequency.Unit, true);

        StandardProcessing.StaticDataEntities.Add(new XmxVectorDomainDataEntity(frequencyParameters2)
        {
            IsAutoNaming = true,
            MeasurementOutputNumber = 2
        });

        var frequencyDomainParameters = (FrequencyDomainFrequencyParameters) StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency);
        // Inverted single-frequency parameters feed a scalar entity rather than a vector one, on
        // output number 3.
        frequencyDomainParameters.IsInverted = true;
        StandardProcessing.StaticDataEntities.Add(new XmxScalarDomainDataEntity(frequencyDomainParameters)
        {
            IsAutoNaming = true,
            MeasurementOutputNumber = 3
        });
    }

    #endregion

}
