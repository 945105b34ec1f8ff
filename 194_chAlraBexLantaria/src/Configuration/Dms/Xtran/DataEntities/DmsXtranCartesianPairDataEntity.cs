using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Base class describing an X Tran cartesian pair data entity.
/// </summary>
public abstract class DmsXtranCartesianPairDataEntity : DmsXtranStaticDataEntity, IVectorDataEntity
{
    #region Persistance

    /// <summary>
    /// The persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranCartesianPairDataEntity> PersistanceDefinition =
        new PersistedElementDefinition<DmsXtranCartesianPairDataEntity>(
            StringTable.Get(18816),
            DmsXtranStaticDataEntity.PersistanceDefinition);

    #endregion Persistance

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranCartesianPairDataEntity" /> class.
    /// </summary>
    protected DmsXtranCartesianPairDataEntity()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranCartesianPairDataEntity" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    protected DmsXtranCartesianPairDataEntity(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Gets the element definition.
    /// </summary>
    /// <value>
    /// The element definition.
    /// </value>
    public override IElementDefinition ElementDefinition
    {
        get
        {
            // Returns this level's definition so persistence resolves the cartesian pair layer,
            // which chains to the static data entity definition.
            return PersistanceDefinition;
        }
    }

    /// <summary>
    /// Gets the type of the data.
    /// </summary>
    /// <value>
    /// The type of the data.
    /// </value>
    public override DataType DataType
    {
        // Fixed to Cartesian for every subclass; consumers pick the vector handling from this
        // value, not from the concrete type.
        get { return DataType.Cartesian; }
    }

    /// <summary>
    /// Gets or sets the index in which this data entity should be sorted. This is required since X Tran's cartesian pair data entities are sorted by <see cref="SortIndex" /> and not by name or suchlike.
    /// </summary>
    /// <value>
    /// Index in which this data entity should be sorted.
    /// </value>
    public int SortIndex
    {
        // The read key and the write key below are produced by separate calls with different
        // arguments; changing one without the other would make a stored sort index unreadable.
        get { return GetValue<int>(StringTable.Get(18466)); }
        set { SetValue(value, StringTable.Get(18453)); }
    }

    #endregion Construction

    #region IVectorDataEntity implementation

    /// <summary>
    /// Gets the calculated cartesian value.
    /// </summary>
    /// <param name="x">The dc value in X.</param>
    /// <param name="y">The dc value in Y.</param>
    /// <param name="xOffset">The x offset.</param>
    /// <param name="yOffset">The y offset.</param>
    /// <returns>
    /// The calculated cartesian value.
    /// </returns>
    public abstract Lantaria.Common.Configuration.Items.Data.LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset);

    /// <summary>
    /// Gets the maximum value in X.
    /// </summary>
    /// <value>
    /// Maximum value in X.
    /// </value>
    public abstract PhysicalValue XMaxFullDisplayValue { get; }

    /// <summary>
    /// Gets the minimum value in X.
    /// </summary>
    /// <value>
    /// Minimum value in X.
    /// </value>
    public abstract PhysicalValue XMinFullDisplayValue { get; }

    /// <summary>
    /// Gets the maximum value in Y.
    /// </summary>
    /// <value>
    /// Maximum value in Y.
    /// </value>
    public abstract PhysicalValue YMaxFullDisplayValue { get; }

    /// <summary>
    /// Gets the minimum value in Y.
    /// </summary>
    /// <value>
    /// Minimum value in Y.
    /// </value>
    public abstract PhysicalValue YMinFullDisplayValue { get; }

    /// <summary>
    /// Gets the rectifier used for phase measured data entity.
    /// X Tran does not support a rectifier for the phase measured data entity.
    /// </summary>
    /// <value>
    /// Rectifier, null in case of not used.
    /// </value>
    public virtual Rectifier PhaseMeasuredDataRectifier
    {
        // Always null, so the phase part of a pair is treated as unrectified; subclasses may
        // override if a device does support it.
        get { return null; }
    }

    /// <summary>
    /// Gets the rectifier classification used for phase measured data entity.
    /// X Tran does not support a rectifier classification for the phase measured data entity.
    /// </summary>
    /// <value>
    /// Rectifier classification, null in case of not used.
    /// </value>
    public virtual Rectifier PhasePreferredRectifier
    {
        // Always null for the same reason as the measured rectifier: no preferred rectification is
        // offered for phase.
        get { return null; }
    }

    /// <summary>
    /// Gets the <see cref="PhysicalQuantity" /> of this data entity for the phase data entity.
    /// Usually for a DC data the phase physical quantity equals to <see cref="SystemUnitsProvider.PhysicalQuantities.Angle" />.
    /// </summary>
    /// <value>
    /// Angle physical quantity.
    /// </value>
    public PhysicalQuantity PhasePhysicalQuantity
    {
        // Phase is always reported as an angle regardless of what the X and Y components measure.
        get { return SystemUnitsProvider.PhysicalQuantities.Angle; }
    }

    /// <summary>
    /// Gets the min full display value for phase.
    /// </summary>
    /// <value>
    /// The min full display value for phase.
    /// </value>
    public PhysicalValue PhaseMinFullDisplayValue
    {
        get
        {
            // The range is built in degrees and then converted, so the result is in the phase
            // default unit; for example 0 degrees stays 0 when that unit is radians.
            return new PhysicalValue(0.0f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
        }
    }

    /// <summary>
    /// Gets the max full display value for phase.
    /// </summary>
    /// <value>
    /// The max full display value for phase.
    /// </value>
    public PhysicalValue PhaseMaxFullDisplayValue
    {
        get
        {
            // 360 degrees converted to the phase default unit, for example about 6.2832 when that
            // unit is radians, so the phase axis spans one full turn.
            return new PhysicalValue(360.0f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
        }
    }

    #endregion IVectorDataEntity implementation
}
