/*
 * Abstract base for one scalar component of a static data entity. It holds the component's id,
 * dimension and owning entity. It forwards physical quantity, rectifiers, activity and display
 * range to that entity, and all of these except activity can be overridden. Subclasses supply the
 * name and the way a value is read from a data item.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using System;

using Items.Data;

public abstract class ScalarComponent : IScalarComponent
{
    #region Properties

    public abstract string Name { get; }

    public Guid Id { get; }

    public ScalarComponentDimension Dimension { get; }

    public IStaticDataEntity DataEntity { get; }

    public virtual PhysicalQuantity PhysicalQuantity => DataEntity.PhysicalQuantity;

    public virtual Rectifier PreferredRectifier => DataEntity.PreferredRectifier;

    public virtual Rectifier MeasuredDataRectifier => DataEntity.MeasuredDataRectifier;

    /// <summary>
    /// Not virtual, so a component is always active exactly when its entity is.
    /// </summary>
    public bool IsActive => DataEntity.IsActive;

    public virtual PhysicalValue MaxFullDisplayValue => DataEntity.MaxFullDisplayValue;

    public virtual PhysicalValue MinFullDisplayValue => DataEntity.MinFullDisplayValue;

    #endregion

    protected ScalarComponent(IStaticDataEntity entity, Guid id, ScalarComponentDimension dimension)
    {
        // Rejecting a null entity here keeps every forwarding property free of null dereferences.
        DataEntity = entity ?? throw new ArgumentNullException(nameof(entity));
        Id = id;
        Dimension = dimension;
    }

    #region Methods

    /// <summary>
    /// Reads this component's value from one static data item; each subclass decides how.
    /// </summary>
    public abstract float GetValue(ILantariaStaticDataItem item);

    #endregion
}
