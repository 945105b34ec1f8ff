/*
 * Holds the configuration of a processing block that pairs one input channel with one position
 * extraction, and acts as that extraction's parent. Through the parent interface, the extraction
 * reads defaults from the channel: physical quantity, measurement range, sensitivity and
 * transmission mode. Most of these are found by trying the DC channel type first and then the
 * dynamic one. The persistence definition maps both properties, creates instances through the Guid
 * constructor and chains to the base block's definition. Cloning, reference removal, child
 * enumeration and validation each handle the two fields alongside the base class's own work.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common.Configuration;
using Common.Configuration.CloneManager;
using Common.Configuration.Serialization.Xml;
using Common.Configuration.Validation;
using Common.Configuration.Validation.Validators;
using Properties;

/// <summary>
/// Processing block for position tacho extractions.
/// </summary>
public class DmsXtranPositionProcessingBlock : DmsXtranProcessingBlock, IDmsXtranPositionExtractionParent
{
    private DmsXtranInputChannel? _inputChannel;
    private DmsXtranPositionExtraction? _extraction;

    /// <summary>
    /// Persistence definition
    /// </summary>
    public new static readonly PersistedElementDefinition<DmsXtranPositionProcessingBlock>
        PersistanceDefinition =
            new("DmXPositionPB",
                new ObjectDefinition<DmsXtranPositionProcessingBlock, DmsXtranInputChannel>("InputChannel",
                    processingBlock => processingBlock.InputChannel,
                    (processingBlock, inputChannel) => processingBlock.InputChannel = inputChannel),
                new ObjectDefinition<DmsXtranPositionProcessingBlock, DmsXtranPositionExtraction>("Extraction",
                    processingBlock => processingBlock.Extraction,
                    (processingBlock, extraction) => processingBlock.Extraction = extraction,
                    true),
                id => new DmsXtranPositionProcessingBlock(id),
                DmsXtranProcessingBlock.PersistanceDefinition);

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranPositionProcessingBlock;

    /// <inheritdoc/>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public DmsXtranInputChannel? InputChannel
    {
        get => _inputChannel;
        set => _inputChannel = value;
    }

    /// <inheritdoc />
    public DmsXtranExtractionParentType ParentType =>
        DmsXtranExtractionParentType.ProcessingBlock;

    /// <inheritdoc />
    public DmsXtranPositionExtraction? Extraction
    {
        get => _extraction;
        // The setter goes through SetChildNode rather than a plain field write, passing a lambda
        // that sets this block as the extraction's Parent, so assignments elsewhere in this class
        // (the constructor, CopyFrom) should use the property, not the field.
        set => SetChildNode(ref _extraction, value, e => e.ExtractionParent,
            (e, pb) => e.Parent = pb);
    }

    /// <inheritdoc />
    public PhysicalQuantity? PhysicalQuantity => (InputChannel as DmsXtranDcInputChannel)?.PhysicalQuantity ??
        (InputChannel as DmsXtranDynamicInputChannel)?.PhysicalQuantity;

    /// <summary>
    /// Explicit implementation for the extraction side; an extraction asking for its processing
    /// block gets this instance.
    /// </summary>
    DmsXtranProcessingBlock? IDmsXtranExtractionParent.ProcessingBlock => this;

    /// <summary>
    /// Default lower display bound comes from the channel's measurement range: a DC channel is
    /// tried first, then a dynamic one; any other channel kind or no channel gives null.
    /// </summary>
    PhysicalValue? IDmsXtranPositionExtractionParent.DefaultMinFullDisplayValue =>
        (InputChannel as DmsXtranDcInputChannel)?.MinMeasurementRangeValue ??
                (InputChannel as DmsXtranDynamicInputChannel)?.MinMeasurementRangeValue;

    /// <summary>
    /// Same lookup as the minimum, using the upper end of the channel's measurement range.
    /// </summary>
    PhysicalValue? IDmsXtranPositionExtractionParent.DefaultMaxFullDisplayValue =>
        (InputChannel as DmsXtranDcInputChannel)?.MaxMeasurementRangeValue ??  
        (InputChannel as DmsXtranDynamicInputChannel)?.MaxMeasurementRangeValue;

    /// <inheritdoc />
    SignalTransmissionMode IDmsXtranPositionExtractionParent.SignalTransmissionMode =>
        InputChannel?.SignalTransmissionMode ?? SignalTransmissionMode.Dynamic;

    /// <summary>
    /// Resolved like the measurement range, so a channel that is neither DC nor dynamic yields null
    /// here.
    /// </summary>
    PhysicalValue? IDmsXtranPositionExtractionParent.SensitivityElectricalValue =>
        (InputChannel as DmsXtranDcInputChannel)?.SensitivityElectricalValue ??
                (InputChannel as DmsXtranDynamicInputChannel)?.SensitivityElectricalValue;

    /// <summary>
    /// Unlike the values above, the unit is read through the sensitivity interface, so any channel
    /// implementing it supplies a unit.
    /// </summary>
    Unit? IDmsXtranPositionExtractionParent.SensitivityPhysicalUnit =>
        (InputChannel as IDmsSensitivityInputChannel)?.SensitivityPhysicalUnit;

    /// <summary>
    /// Constructs a new <see cref="DmsXtranPositionProcessingBlock"/> instance.
    /// </summary>
    public DmsXtranPositionProcessingBlock()
    {
        // Create eagerly to guarantee never null reference
        Extraction = new DmsXtranPositionExtraction();
    }

    /// <summary>
    /// Constructs a new <see cref="DmsXtranPositionProcessingBlock"/> instance.
    /// </summary>
    /// <param name="id">Unique Id</param>
    internal DmsXtranPositionProcessingBlock(Guid id) : base(id)
    {
    }

    /// <inheritdoc />
    public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
    {
        // Entity collection is delegated entirely to the extraction; when it is null the
        // dictionary is left untouched.
        _extraction?.GetEntities(entities);
    }

    /// <inheritdoc />
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // Both fields are passed by ref so the shared helper can change them in place; the
        // extraction is handled too because it is a child node as well as a reference.
        RemoveReference(ref _inputChannel, objToRemove, modifiedObjects);
        RemoveReference(ref _extraction, objToRemove, modifiedObjects);

        // Base handling runs after this class's own fields.
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    /// <inheritdoc />
    public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list,
        Predicate<TBooleanEntity> filter)
    {
        // A null extraction yields an empty list, like the entity collection above.
        _extraction?.GetBooleanEntities(list, filter);
    }

    /// <inheritdoc />
    public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
    {
        return false;    
    }
    
    /// <inheritdoc />
    protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
    {
        return new List<IDmsXtranProcessedWaveform>().ToArray();            
    }

    /// <inheritdoc />
    protected override IDmsInputChannel? GetInputChannel()
    {
        // Exposes the channel to the base class without the DC/dynamic casts used by the
        // properties above.
        return _inputChannel;
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);
        // Base children come first; the extraction is appended only when present, so a block
        // created through the Guid constructor before its extraction is loaded lists no
        // extraction.
        _extraction?.DoIfNotNull(children.Add);
    }

    /// <inheritdoc />
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        // Base state is copied before the fields of this type, and a source of any other type
        // copies only that base state.
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is DmsXtranPositionProcessingBlock source)
        {
            // Assigns through the property so the cloned extraction gets this block as its parent;
            // cloneManager.GetClone is used so repeated references map to one clone.
            Extraction = source._extraction != null ? cloneManager.GetClone(source._extraction) : null;
            // When the clone operation started from a processing block node type, the channel is
            // not cloned and the field keeps whatever value this instance already has.
            if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock) && source._inputChannel != null)
            {
                _inputChannel = cloneManager.GetClone(source._inputChannel);
            }
        }
    }

    /// <inheritdoc />
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // A warning is raised unless the count of active data entities passes the Greater 0 check.
        this.ValidateProperty(positionProcessingBlock => positionProcessingBlock.Extraction.DataEntities,
            ValidationResultLevel.Warning,
            DmsValidationResultMessageProvider.PositionExtractionAndEntityMuseBeActive,
            propertyName: nameof(Extraction),
            validator: new CountValidator<DmsXtranPositionProcessingBlock, DmsXtranStaticDataEntity>(
                ComparisonOperator.Greater, 0,
                entity => entity.IsActive), results: results);

        // A missing input channel is only a warning at this level; the module check below is an
        // activation error.
        this.ValidateProperty(positionProcessingBlock => positionProcessingBlock.InputChannel,
            ValidationResultLevel.Warning,
            propertyName: nameof(InputChannel),
            validator: Singleton<NotNullValidator<DmsXtranPositionProcessingBlock, DmsXtranInputChannel>>.Instance,
            results: results);

        this.ValidateProperty(positionProcessingBlock => positionProcessingBlock.InputChannel,
            ValidationResultLevel.ActivationError,
            propertyName: nameof(InputChannel),
            validator: Singleton<Validation.InputChannelModuleValidator<DmsXtranPositionProcessingBlock>>.Instance,
            results: results);

        // Checked as an activation error because the public constructor creates an extraction
        // eagerly, while the Guid constructor used by persistence leaves it to be loaded.
        this.ValidateProperty(positionProcessingBlock => positionProcessingBlock.Extraction,
            ValidationResultLevel.ActivationError,
            propertyName: nameof(Extraction),
            validator: Singleton<NotNullValidator<DmsXtranPositionProcessingBlock, DmsXtranPositionExtraction>>.Instance,
            results: results);
    }
}
