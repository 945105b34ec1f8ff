/*
 * Represents one processed waveform of a processing block as a reference holding no samples,
 * identified by the block and an integer Index. Name, activity, physical quantity and display
 * range are computed on each read from the block and its dynamic input channel, so they follow
 * later changes to that channel. Persistence stores the block and the index and resolves them by
 * searching the block's ProcessedWaveforms for the matching Index. A positive Index selects a
 * time-integrated unit group, and the display bounds are scaled by the integration factor for that
 * Index.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using System.Linq;
using Common.Configuration;
using Common.Configuration.CloneManager;
using Common.Configuration.Serialization.Xml;
using Properties;

/// <summary>
/// Waveform extracted from an <see cref="DmsXtranProcessingBlock"/>
/// The waveform does not contain data. However this class can be used
/// to reference the waveform from the <see cref="DmsXtranProcessingBlock"/>.
/// 
/// <remarks>This class represents a reference to the waveform and only the generated
/// assets effectively are waveforms</remarks>
/// </summary>
public class DmsXtranProcessedWaveform : IDmsXtranProcessedWaveform
{
    /// <summary>
    /// Never null: the constructor rejects a null block.
    /// </summary>
    private readonly DmsXtranProcessingBlock m_processingBlock;

    /// <summary>
    /// Persistence definition
    /// </summary>
    public static readonly ProvidedElementDefinition<DmsXtranProcessedWaveform, DmsXtranProcessingBlock, int>
        PersistanceDefinition =
            new("DmXProcessedWf",
                extractedData => extractedData.ProcessingBlock,
                (extractedData, _) => extractedData.Index,
                (entity, index) =>
                    (DmsXtranProcessedWaveform)entity.ProcessedWaveforms.First(e => e.Index == index));

    /// <inheritdoc/>
    public ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public DmsXtranProcessingBlock ProcessingBlock => m_processingBlock;

    /// <inheritdoc />
    public int Index { get; }

    /// <inheritdoc />
    public string Name => m_processingBlock.GetProcessedWaveformName(this);

    /// <inheritdoc />
    public virtual PhysicalQuantity? PhysicalQuantity
    {
        get
        {
            // Only a dynamic input channel supplies a quantity; a DC channel or no channel gives
            // null.
            var waveformPhysicalQuantity = (m_processingBlock.InputChannel as DmsXtranDynamicInputChannel)?.PhysicalQuantity;
            // Index 0 (or a negative one) returns the channel's own quantity; for example Index 1
            // takes the first quantity of GetTimeIntegratedUnitGroup(1).
            if (waveformPhysicalQuantity != null && Index > 0)
            {
                var unitsGroup = waveformPhysicalQuantity.GetTimeIntegratedUnitGroup(Index);
                if (unitsGroup != null)
                {
                    waveformPhysicalQuantity = unitsGroup.PhysicalQuantities.FirstOrDefault();
                }
                else
                {
                    // A positive Index with no matching integrated unit group has no quantity at
                    // all.
                    return null;
                }
            }

            return waveformPhysicalQuantity;
        }
    }

    /// <inheritdoc />
    public PhysicalValue? MaxFullDisplayValue =>
        (m_processingBlock.InputChannel as DmsXtranDynamicInputChannel)?.It(c =>
            CalculateIntegratedValue(c.PhysicalQuantity, c.MaxMeasurementRangeValue));

    /// <inheritdoc />
    public PhysicalValue? MinFullDisplayValue =>  
        (m_processingBlock.InputChannel as DmsXtranDynamicInputChannel)?.It(c =>
            CalculateIntegratedValue(c.PhysicalQuantity, c.MinMeasurementRangeValue));

    /// <inheritdoc />
    public bool IsActive => m_processingBlock.IsActive;

    /// <inheritdoc />
    public string? SerializationDisplayedIdentifier => Properties.Resources.DmsXtranProcessedWaveform_Name;

    /// <summary>
    /// Constructs a new <see cref="DmsXtranProcessedWaveform"/> instance.
    /// </summary>
    /// <param name="processingBlock">ProcessingBlock</param>
    /// <param name="index">Index of waveform within processing block</param>
    public DmsXtranProcessedWaveform(DmsXtranProcessingBlock processingBlock, int index)
    {
        if (processingBlock == null)
        {
            throw new ArgumentNullException(nameof(processingBlock));
        }
        m_processingBlock = processingBlock;
        Index = index;
    }

    /// <inheritdoc />
    public object Clone(ConfigCloneManager cloneManager)
    {
        // The owning block is cloned through the same manager so the copy points at the cloned
        // block rather than the original.
        var clone = new DmsXtranProcessedWaveform(cloneManager.GetClone(m_processingBlock), Index);
        // Registers the pair so later lookups in this clone operation resolve to this copy.
        cloneManager.Add(this, clone);
        return clone;
    }

    /// <inheritdoc />
    public bool Equals(IDmsXtranProcessedWaveform? other)
    {
        // Equality uses the block's Id and the Index, so two separately created references to the
        // same waveform compare equal.
        return other != null
               && other.ProcessingBlock.Id.Equals(ProcessingBlock.Id)
               && other.Index == Index;
    }

    /// <inheritdoc />
    public object Clone()
    {
        // Without a caller-supplied manager, a fresh one is built from the block's Type as the
        // clone origin.
        return Clone(new ConfigCloneManager(m_processingBlock.Type));
    }

    private PhysicalValue? CalculateIntegratedValue(PhysicalQuantity? physicalQuantity, PhysicalValue? physicalValue)
    {
        // Either input missing makes the bound null.
        if (physicalQuantity == null || physicalValue == null)
        {
            return null;
        }

        // Unlike the PhysicalQuantity getter there is no Index > 0 test here, so Index 0 also goes
        // through the unit-group lookup.
        var unitsGroup = physicalQuantity.GetTimeIntegratedUnitGroup(Index);
        if (unitsGroup != null)
        {
            physicalQuantity = unitsGroup.PhysicalQuantities.FirstOrDefault();
            if (physicalQuantity != null)
            {
                // The bound is converted to its reference unit, multiplied by the integration
                // factor for Index, wrapped in the integrated quantity's reference unit and then
                // converted to its default unit.
                return new PhysicalValue(physicalValue.ConvertToReference()!.Value * global::Lantaria.Dms.IntegrationMath.GetIntegrationFactor(Index),
                        physicalQuantity.ReferenceUnit, true)
                    .ConvertTo(physicalQuantity.DefaultUnit);
            }
        }

        // Reached when no unit group exists for Index or the group has no quantity.
        return null;
    }
}
