using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;

/// <summary>
/// Describes a constraint that adds prioritization to the filter set which should restrict the number of values that need to be read.Each prioritization values are the line based on the number of resolution it is givn
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public abstract class PrioritizationConstraint : BaseFilterConstraint, IDataFilterConstraint,
                                                 IEquatable<PrioritizationConstraint>
{
    #region private members
    /// <summary>
    /// Field numbers 1 to 6 identify these members on the wire; renumbering breaks data serialized
    /// earlier.
    /// </summary>
    [ProtoMember(1)]
    readonly long m_numberOfBlocks;

    [ProtoMember(2)]
    readonly DimensionIdentifier m_dimensionIdentifier;

    [ProtoMember(3)]
    readonly bool m_loadMins;

    [ProtoMember(4)]
    readonly bool m_loadMaxs;

    [ProtoMember(5)]
    readonly bool m_loadFirst;

    [ProtoMember(6)]
    readonly bool m_loadLast;
    #endregion private members
    /// <summary>
    /// Number of blocks
    /// </summary>
    public long NumberOfBlocks => m_numberOfBlocks;
    /// <summary>
    /// Dimension Identifier for this PrioritizationConstraint
    /// </summary>
    public DimensionIdentifier DimensionIdentifier => m_dimensionIdentifier;

    /// <summary>
    /// Load the mins for this PrioritizationConstraint
    /// </summary>
    public bool LoadMins => m_loadMins;

    /// <summary>
    /// Load the Maxs for this PrioritizationConstraint
    /// </summary>
    public bool LoadMaxs => m_loadMaxs;

    /// <summary>
    /// Load the firsts for this PrioritizationConstraint
    /// </summary>
    public bool LoadFirst => m_loadFirst;

    /// <summary>
    /// Load the lasts for this PrioritizationConstraint
    /// </summary>
    public bool LoadLast => m_loadLast;

    #region ctos/operators/properties
    /// <summary>
    /// Constructs the PrioritizationConstraint
    /// </summary>
    protected PrioritizationConstraint(long numberOfBlocks,
                                       DimensionIdentifier dimensionIdentifier,
                                       bool loadMins,
                                       bool loadMaxs,
                                       bool loadFirst,
                                       bool loadLast)
    {
        // The dimension identifier is required, and null is rejected at construction.
        if (dimensionIdentifier is null)
        {
            throw new ArgumentNullException(nameof(dimensionIdentifier));
        }
        // At least one load flag must be set. The derived constructors default loadMins and
        // loadMaxs to true, so a caller reaches this only by switching all four off.
        if (!(loadMins || loadMaxs || loadFirst || loadLast))
        {
            throw new ArgumentException("At least one of the flags ("
                + nameof(loadMins) + ", "
                + nameof(loadMaxs) + ", "
                + nameof(loadFirst) + ", "
                + nameof(loadLast) + ") must be true");
        }
        // The block count is not checked. Zero or negative values are accepted, and the derived
        // constructors then leave the block size unset.
        m_numberOfBlocks = numberOfBlocks;
        m_dimensionIdentifier = dimensionIdentifier;
        m_loadMins = loadMins;
        m_loadMaxs = loadMaxs;
        m_loadFirst = loadFirst;
        m_loadLast = loadLast;
    }

    /// <summary>
    /// Constructs the PrioritizationConstraint
    /// </summary>
    protected PrioritizationConstraint()
    { }
    #endregion ctos/operators/properties

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as PrioritizationConstraint);
    }

    /// <inheritdoc />
    public bool Equals(PrioritizationConstraint? other)
    {
        // Equality covers the block count, the dimension identifier and the four load flags.
        return other != null
                    && NumberOfBlocks == other.NumberOfBlocks
                    && Equals(DimensionIdentifier, other.DimensionIdentifier)
                    && LoadMins == other.LoadMins
                    && LoadMaxs == other.LoadMaxs
                    && LoadFirst == other.LoadFirst
                    && LoadLast == other.LoadLast;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as PrioritizationConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // The hash combines the same members that Equals compares, so equal constraints hash
        // alike.
        return NumberOfBlocks.GetHashCode()
               ^ (DimensionIdentifier?.GetHashCode() ?? 0)
               ^ LoadMins.GetHashCode()
               ^ LoadMaxs.GetHashCode()
               ^ LoadFirst.GetHashCode()
               ^ LoadLast.GetHashCode();
    }

    /// <summary>
    /// Creates the PrioritizationConstraint from the DimensionRangeInformation
    /// </summary>
    public static PrioritizationConstraint CreateFromDimensionRangeInformation(DimensionRangeInformation dimensionRangeInformation,
                                                                               bool loadMins = true,
                                                                               bool loadMaxs = true)
    {
        // Only time dimensions are supported. Any other DimensionRangeInformation throws
        // NotSupportedException.
        if (dimensionRangeInformation is DimensionRangeInformationTime dimDateTime)
        {
            // Resolution is converted to long to become the block count. loadFirst and loadLast
            // keep their false defaults.
            return new DateTimePrioritizationConstraint(dimDateTime.Resolution, dimDateTime.Range, dimDateTime.DimensionIdentifier, loadMins, loadMaxs);
        }
        throw new NotSupportedException();
    }
}
