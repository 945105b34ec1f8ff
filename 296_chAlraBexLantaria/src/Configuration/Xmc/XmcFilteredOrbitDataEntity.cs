/*
 * Models an orbit built from two frequency-filtered vectors, XVector and YVector, that belong to a
 * dual-shaft relative processing block. The persisted definition stores the sort index and both
 * vector references. Most other values are derived either by reading the X side first with the Y
 * side as a fallback, or by combining both sides. The processing block, read through GetValue,
 * supplies the sampling settings, point count, sensor orientations, sibling list for the automatic
 * id and the hardware-view parent. RemoveReference and CopyFrom keep the two vector references
 * consistent when nodes are deleted or the configuration is cloned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmc.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;

public class XmcFilteredOrbitDataEntity
    : XmcDataEntity, IOrbitDataEntity, IXmcDualShaftRelativeDataEntity
{
    #region Fields

    /// <summary>
    /// Persists SortIndex and the two vector references, builds new instances through the private
    /// id constructor, and chains to the base data entity definition for inherited properties.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcFilteredOrbitDataEntity>
        PersistanceDefinition = new PersistedElementDefinition<XmcFilteredOrbitDataEntity>(Names.XmcFilteredOrbitDataEntity,
                                                                                           new
                                                                                               ObjectDefinition<
                                                                                                   XmcFilteredOrbitDataEntity
                                                                                                   , Int32>(
                                                                                                   Names.SortIndex,
                                                                                                   n => n.SortIndex,
                                                                                                   (n, v) =>
                                                                                                       n.SortIndex = v,
                                                                                                   true),
                                                                                           new
                                                                                               ObjectDefinition<
                                                                                                   XmcFilteredOrbitDataEntity
                                                                                                   ,
                                                                                                   XmcMachineStaticDataEntity>(
                                                                                                   Names.XVector,
                                                                                                   n => n.XVector,
                                                                                                   (n, v) => n.XVector =
                                                                                                       v,
                                                                                                   false),
                                                                                           new
                                                                                               ObjectDefinition<
                                                                                                   XmcFilteredOrbitDataEntity
                                                                                                   ,
                                                                                                   XmcMachineStaticDataEntity>(
                                                                                                   Names.YVector,
                                                                                                   n => n.YVector,
                                                                                                   (n, v) => n.YVector =
                                                                                                       v,
                                                                                                   false),
                                                                                           id =>
                                                                                               new
                                                                                                   XmcFilteredOrbitDataEntity
                                                                                                   (id),
                                                                                           XmcDataEntity
                                                                                               .PersistanceDefinition);

    #endregion

    protected override ConfigurationNodeType NodeType =>
        XmcConfigurationNodeTypeProvider
            .XmcFilteredOrbitDataEntity;

    public override IElementDefinition
        ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Orders this entity among the filtered orbits of the same processing block; AutoUserId
    /// numbers the entities by it.
    /// </summary>
    public Int32 SortIndex { get; set; }

    public override DataType
        DataType => DataType.Orbit;

    /// <summary>
    /// A mode is reported only when both vectors exist and agree; a missing vector or any mismatch
    /// gives Unknown.
    /// </summary>
    public override XmcMeasurementMode
        MeasurementMode =>
        XVector != null && YVector != null && XVector.MeasurementMode == YVector.MeasurementMode
            ? YVector.MeasurementMode
            : XmcMeasurementMode.Unknown;

    /// <summary>
    /// X's quantity takes precedence; Y's is used only when X or its quantity is null.
    /// </summary>
    public override PhysicalQuantity
        PhysicalQuantity =>
        XVector?.PhysicalQuantity != null ? XVector.PhysicalQuantity : YVector?.PhysicalQuantity;

    public override Rectifier
        MeasuredDataRectifier =>
        default;

    /// <summary>
    /// Tied to Parent by the attribute. When this is null, Sampling, PointCount, AutoUserId, the
    /// sensor orientations and the hardware-view GetParent all fall back to their empty results.
    /// </summary>
    [DependsOnProperty("Parent")]
    public XmcDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock =>
        GetValue<XmcDualShaftRelativeProcessingBlock>("DualShaftRelativeProcessingBlock");

    /// <summary>
    /// Checks that X is set and is a vector entity, and that it matches YVector in physical
    /// quantity, preferred rectifier and measurement mode. The pairwise comparisons are declared
    /// only here, so YVector carries just its own checks.
    /// </summary>
    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [TypeValidation(typeof(IVectorDataEntity), "7BB74E68-742E-45a3-8030-096ADAF0A850", ValidationResultLevel.ActivationError)]
    [XmcFilteredOrbitVectorSamplingModeValidation(ValidationResultLevel.Warning)]
    [XmcFilteredOrbitVectorBandwidthValidation(ValidationResultLevel.Warning)]
    [XmcFilteredOrbitVectorResidualValidation(ValidationResultLevel.Warning)]
    [PropertyComparisonWithValidation("PhysicalQuantity", LogicalOperation.Equal, "YVector", ValidationResultLevel.ActivationError)]
    [PropertyComparisonWithValidation("PreferredRectifier", LogicalOperation.Equal, "YVector", ValidationResultLevel.ActivationError)]
    [PropertyComparisonWithValidation("MeasurementMode", LogicalOperation.Equal, "YVector", ValidationResultLevel.ActivationError)]
    [OrbitWaveformSizeValidation("C92A1777-7BE4-4390-8C4F-E14A207DD0D3")]
    [XmcFilteredOrbitVectorComparisonValidation("YVector", "635D39B2-D316-4520-AAB9-D05405657AF9", ValidationResultLevel.Warning)]
    public XmcMachineStaticDataEntity XVector { get; set; }

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [TypeValidation(typeof(IVectorDataEntity), "7BB74E68-742E-45a3-8030-096ADAF0A850", ValidationResultLevel.ActivationError)]
    [XmcFilteredOrbitVectorSamplingModeValidation(ValidationResultLevel.Warning)]
    [XmcFilteredOrbitVectorBandwidthValidation(ValidationResultLevel.Warning)]
    [XmcFilteredOrbitVectorResidualValidation(ValidationResultLevel.Warning)]
    public XmcMachineStaticDataEntity YVector { get; set; }

    /// <summary>
    /// The state is determined from the disabled flag together with both vectors and the parent
    /// node.
    /// </summary>
    public override ActivationState
        ActivationState =>
        DetermineActivationState(IsDisabled, new IConfigurationNode[] { XVector, YVector, Parent });

    public ISamplingSettings Sampling
    {
        get
        {
            if (DualShaftRelativeProcessingBlock != null)
            {
                // The X processing block takes precedence; Y's settings are used only when X has
                // none, and null means neither side is configured.
                if (DualShaftRelativeProcessingBlock.XProcessingBlock?.SamplingSettings != null)
                {
                    return DualShaftRelativeProcessingBlock.XProcessingBlock.SamplingSettings;
                }

                if (DualShaftRelativeProcessingBlock.YProcessingBlock?.SamplingSettings != null)
                {
                    return DualShaftRelativeProcessingBlock.YProcessingBlock.SamplingSettings;
                }
            }

            return null;
        }
    }

    public Int32 PointCount
    {
        get
        {
            if (DualShaftRelativeProcessingBlock != null)
            {
                // Same X-first rule as Sampling, applied to the waveform size of the principal
                // processing; 0 means neither side has principal processing.
                if (DualShaftRelativeProcessingBlock.XProcessingBlock?.PrincipalProcessing != null)
                {
                    return DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing.WaveformSize;
                }

                if (DualShaftRelativeProcessingBlock.YProcessingBlock?.PrincipalProcessing != null)
                {
                    return DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing.WaveformSize;
                }
            }

            return 0;
        }
    }

    /// <summary>
    /// Centre frequency of the X vector's filter band, computed by GetVectorFrequency.
    /// </summary>
    public PhysicalValue
        XFrequency =>
        GetVectorFrequency(XVector);

    public PhysicalValue
        YFrequency =>
        GetVectorFrequency(YVector);

    /// <summary>
    /// The Max and Min variants pass the same maximum and minimum display values and differ only in
    /// the flag given to GetMaxAbs; a missing vector yields null.
    /// </summary>
    public PhysicalValue
        XMaxFullDisplayValue =>
        XVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(XVector?.MaxFullDisplayValue,
                                      XVector?.MinFullDisplayValue,
                                      false);

    public PhysicalValue
        XMinFullDisplayValue =>
        XVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(XVector?.MaxFullDisplayValue,
                                      XVector?.MinFullDisplayValue,
                                      true);

    public PhysicalValue
        YMaxFullDisplayValue =>
        YVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(YVector?.MaxFullDisplayValue,
                                      YVector?.MinFullDisplayValue,
                                      false);

    public PhysicalValue
        YMinFullDisplayValue =>
        YVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(YVector?.MaxFullDisplayValue,
                                      YVector?.MinFullDisplayValue,
                                      true);

    /// <summary>
    /// Same pairing as the full display values above, but applied to the vector's default display
    /// limits.
    /// </summary>
    public PhysicalValue
        XDefaultMaxFullDisplayValue =>
        XVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(XVector.DefaultMaxFullDisplayValue,
                                      XVector.DefaultMinFullDisplayValue,
                                      false);

    public PhysicalValue
        XDefaultMinFullDisplayValue =>
        XVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(XVector.DefaultMaxFullDisplayValue,
                                      XVector.DefaultMinFullDisplayValue,
                                      true);

    public PhysicalValue
        YDefaultMaxFullDisplayValue =>
        YVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(YVector.DefaultMaxFullDisplayValue,
                                      YVector.DefaultMinFullDisplayValue,
                                      false);

    public PhysicalValue
        YDefaultMinFullDisplayValue =>
        YVector == default(XmcMachineStaticDataEntity)
            ? null
            : PhysicalValue.GetMaxAbs(YVector.DefaultMaxFullDisplayValue,
                                      YVector.DefaultMinFullDisplayValue,
                                      true);

    public override TimeSpan
        QuickestUpdateRate
    {
        get
        {
            // Starts from the base rate and keeps the shortest of it and the two vector rates,
            // skipping a missing vector: base 1 s, X 200 ms and Y 500 ms give 200 ms.
            TimeSpan result = base.QuickestUpdateRate;
            if (XVector != null)
            {
                if (XVector.QuickestUpdateRate.CompareTo(result) < 0)
                {
                    result = XVector.QuickestUpdateRate;
                }
            }

            if (YVector != null)
            {
                if (YVector.QuickestUpdateRate.CompareTo(result) < 0)
                {
                    result = YVector.QuickestUpdateRate;
                }
            }

            return result;
        }
    }

    public override String
        AutoUserId
    {
        get
        {
            StringBuilder
                builder = new StringBuilder("FilteredOrbit");
            // Siblings are the filtered orbits of the same processing block, sorted by SortIndex;
            // with no block the list is null and the id stays plain.
            List<XmcFilteredOrbitDataEntity> entities =
                DualShaftRelativeProcessingBlock?.Entities.OfType<XmcFilteredOrbitDataEntity>().OrderBy(e => e.SortIndex)
                                                .ToList();
            // A suffix is added only when the block holds more than one filtered orbit, so the
            // second of three becomes FilteredOrbit02. An entity missing from the list gets
            // IndexOf -1 and therefore 00.
            if (entities?.Count > 1)
            {
                builder.Append((entities.IndexOf(this) + 1).ToString("00"));
            }

            return builder.ToString();
        }
    }

    /// <summary>
    /// Read from the input channel of the X processing block; null when the processing block or its
    /// X block is missing.
    /// </summary>
    public AngleValue
        XSensorOrientation =>
        DualShaftRelativeProcessingBlock?.XProcessingBlock?.InputChannel.SensorOrientation;

    public AngleValue
        YSensorOrientation =>
        DualShaftRelativeProcessingBlock?.YProcessingBlock?.InputChannel.SensorOrientation;

    /// <summary>
    /// Both vectors are listed in fixed X, Y order, and an unset vector appears as a null entry.
    /// </summary>
    public override IEnumerable<ILantariaEntity>
        SourceEntities => new ILantariaEntity[] { XVector, YVector };


    #region .ctor

    public XmcFilteredOrbitDataEntity() {}

    /// <summary>
    /// Used by the persistence definition's factory to recreate an entity with its stored id.
    /// </summary>
    private XmcFilteredOrbitDataEntity(Guid
                                           id)
      : base(id) {}

    #endregion

    /// <summary>
    /// Maps fixed-frequency sampling to time and order-tracked sampling to tracked time; any other
    /// mode throws NotSupportedException.
    /// </summary>
    public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
    {
        switch (samplingMode)
        {
            case SamplingMode.FixedFrequency:
                return SystemUnitsProvider.PhysicalQuantities.Time;

            case SamplingMode.OrderTracked:
                return SystemUnitsProvider.PhysicalQuantities.TrackedTime;

            default:
                throw new NotSupportedException();
        }
    }

    #region Methods

    public override void
        RemoveReference(ConfigurationNode
                            objToRemove,
                        List<ConfigurationNode>
                            modifiedObjects)
    {
        Boolean
            modified = false;
        // Each slot is cleared on its own, so an entity referenced as both X and Y empties both
        // slots.
        if (objToRemove is XmcMachineStaticDataEntity && XVector != null && XVector == objToRemove)
        {
            XVector = null;
            modified = true;
        }

        if (objToRemove is XmcMachineStaticDataEntity && YVector != null && YVector == objToRemove)
        {
            YVector = null;
            modified = true;
        }

        // This entity is recorded only if a slot was cleared, and at most once however many slots
        // were cleared.
        if (modified && !modifiedObjects.Contains(this))
        {
            modifiedObjects.Add(this);
        }

        // The base handling runs after the vector slots are cleared.
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    protected override T
        GetProcessingBlock<T>() =>
        DualShaftRelativeProcessingBlock as T;

    protected override void
        GetParents(List<IConfigurationNode>
                       parents)
    {
        base.GetParents(parents);
        if (DualShaftRelativeProcessingBlock != null)
        {
            // The processing block is appended after the parents gathered by the base, and only
            // when it exists.
            parents.Add(DualShaftRelativeProcessingBlock);
        }
    }

    public override IConfigurationNode
        GetParent(ConfigurationView
                      view)
    {
        // Only the hardware view maps to the processing block, and there the result is null when
        // no block is set; every other view keeps the base parent.
        if (!view.Equals(ConfigurationView.Hardware))
        {
            return base.GetParent(view);
        }

        IConfigurationNode result = DualShaftRelativeProcessingBlock;
        return result;
    }

    protected override void
        CopyFrom(ConfigurationNode
                     sourceNode,
                 Common.Configuration.CloneManager.ConfigCloneManager
                     cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);
        XmcFilteredOrbitDataEntity
            other = sourceNode as XmcFilteredOrbitDataEntity;
        if (other != default(XmcFilteredOrbitDataEntity))
        {
            // SortIndex is copied from any source of this type before the origin check.
            SortIndex = other.SortIndex;

            // When cloning starts from an orbit data entity or a dual-shaft relative processing
            // block, this method leaves the vectors as it found them. Otherwise each source vector
            // that is set is replaced by its clone from the clone manager.
            if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.OrbitDataEntity) &&
                !cloneManager.Origin.Is(XmcConfigurationNodeTypeProvider.XmcDualShaftRelativeProcessingBlock))
            {
                if (other.XVector != null)
                {
                    XVector = cloneManager.GetClone<XmcMachineStaticDataEntity>(other.XVector);
                }

                if (other.YVector != null)
                {
                    YVector = cloneManager.GetClone<XmcMachineStaticDataEntity>(other.YVector);
                }
            }
        }
    }

    protected override void
        FillMetaData(MetaDataCollection
                         collection)
    {
        base.FillMetaData(collection);

        // Sampling mode, bandwidth and waveform resolution entries are added after those the base
        // filled in.
        collection.Add(XmcMetaData.SamplingMode);
        collection.Add(XmcMetaData.Bandwidth);
        collection.Add(XmcMetaData.WaveformResolution);
    }

    private static PhysicalValue
        GetVectorFrequency(XmcMachineStaticDataEntity
                               entity)
    {
        Single
            frequency;
        Unit
            unit;
        // A null entity, or an extraction that is not frequency-domain, falls through to the 1 Hz
        // default.
        XmcFrequencyDomainExtraction
            freqDomainExtraction = entity?.Extraction as XmcFrequencyDomainExtraction;
        if (freqDomainExtraction != default(XmcFrequencyDomainExtraction))
        {
            // Hz bands map to hertz and order bands to orders; any other band unit throws.
            switch (freqDomainExtraction.BandUnit)
            {
                case XmcFrequencyBandUnit.Hz:
                    unit = SystemUnitsProvider.Units.Hertz;
                    break;

                case XmcFrequencyBandUnit.Order:
                    unit = SystemUnitsProvider.Units.Orders;
                    break;

                default:
                    throw new NotSupportedException("FrequencyBandUnit (the only other option is None) not supported");
            }

            // A single-frequency band uses its start value, and a range uses its midpoint, so 10
            // to 30 gives 20.
            if (freqDomainExtraction.BandStart.Equals(freqDomainExtraction.BandStop))
            {
                frequency = freqDomainExtraction.BandStart;
            }
            else
            {
                frequency = (freqDomainExtraction.BandStart + freqDomainExtraction.BandStop) / 2.0f;
            }
        }
        else
        {
            unit = SystemUnitsProvider.Units.Hertz;
            frequency = 1.0f;
        }

        return new PhysicalValue(frequency, unit, true);
    }

    #endregion
}
