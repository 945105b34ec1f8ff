/*
 * Abstract base for data entities derived by demodulation, which take their physical quantity,
 * point, update rate, speed reference and processing block from the owning IDemodulationProvider
 * read through GetValue and declared as depending on Parent. The display range is resolved per
 * bound: the custom value is used when UseCustomFullDisplayValues is true and that custom value is
 * non-null, otherwise the abstract default supplied by the subclass. The three custom display
 * settings are persisted as design-mode-only properties, carried over in CopyFrom and checked in
 * ValidateNode together with name uniqueness in the processing block. In the hardware view the
 * entity is shown under its demodulation provider rather than its normal parent.
 */
namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// Describes an entity owned by an <see cref="IDemodulationProvider"/>.
/// </summary>
public abstract class DemodulationDataEntity : DataEntity, IDemodulationDataEntity, ICustomFullDisplayRangeDataEntity
{
    #region Public Fields

    /// <summary>
    /// Defines how to persist a <see cref="DemodulationDataEntity"/>.
    /// </summary>
    public static readonly PersistedElementDefinition<DemodulationDataEntity> PersistanceDefinition = new(
        nameof(DemodulationDataEntity),
        new IPropertyDefinition<DemodulationDataEntity>[]
        {
            new ObjectDefinition< DemodulationDataEntity, bool>(
                nameof(DemodulationDataEntity.UseCustomFullDisplayValues),
                n => n.UseCustomFullDisplayValues,
                (n, v) => n.UseCustomFullDisplayValues = v,
                isDesignModeOnly: true),
             new ObjectDefinition<DemodulationDataEntity, PhysicalValue>(
                nameof(DemodulationDataEntity.CustomMaxFullDisplayValue),
                n => n.CustomMaxFullDisplayValue,
                (n, v) => n.CustomMaxFullDisplayValue = v,
                isDesignModeOnly: true),
            new ObjectDefinition<DemodulationDataEntity, PhysicalValue>(
                nameof(DemodulationDataEntity.CustomMinFullDisplayValue),
                n => n.CustomMinFullDisplayValue,
                (n, v) => n.CustomMinFullDisplayValue = v,
                isDesignModeOnly: true),
        },
        DataEntity.PersistanceDefinition);

    #endregion

    #region Protected Properties

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationDataEntity;

    #endregion

    #region Public Properties

    /// <inheritdoc/>
    public override IElementDefinition ElementDefinition => DemodulationDataEntity.PersistanceDefinition;

    /// <inheritdoc/>
    public override ICymeDorConfiguration Root => (this.Parent?.Root) as ICymeDorConfiguration;

    /// <summary>
    /// Gets the <see cref="IDemodulationProvider"/> containing this entity. 
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public IDemodulationProvider DemodulationProvider => this.GetValue<IDemodulationProvider>();

    /// <inheritdoc/>
    public override PhysicalQuantity PhysicalQuantity => this.DemodulationProvider?.PhysicalQuantity;

    /// <inheritdoc/>
    public virtual bool UseCustomFullDisplayValues
    {
        // Read and written through GetValue/SetValue, and persisted by PersistanceDefinition as a
        // design-mode-only property.
        get => this.GetValue<bool>();
        set => this.SetValue(value);
    }

    /// <inheritdoc/>
    public virtual PhysicalValue CustomMaxFullDisplayValue
    {
        // Only consulted by MaxFullDisplayValue while UseCustomFullDisplayValues is true; leaving
        // it null makes the maximum fall back to DefaultMaxFullDisplayValue even with the flag on.
        get => this.GetValue<PhysicalValue>();
        set => this.SetValue(value);
    }

    /// <inheritdoc/>
    public virtual PhysicalValue CustomMinFullDisplayValue
    {
        // Only consulted by MinFullDisplayValue while UseCustomFullDisplayValues is true; null
        // falls back to DefaultMinFullDisplayValue.
        get => this.GetValue<PhysicalValue>();
        set => this.SetValue(value);
    }

    /// <inheritdoc />
    public virtual PhysicalValue MaxFullDisplayValue
    {
        get
        {
            // Both conditions must hold, so turning the flag on without setting a custom maximum
            // still yields the subclass default, e.g. 100 for the crest factor entity.
            if (this.UseCustomFullDisplayValues &&
                this.CustomMaxFullDisplayValue != null)
            {
                return this.CustomMaxFullDisplayValue;
            }

            return this.DefaultMaxFullDisplayValue;
        }
    }

    /// <inheritdoc />
    public abstract PhysicalValue DefaultMaxFullDisplayValue { get; }

    /// <inheritdoc />
    public virtual PhysicalValue MinFullDisplayValue
    {
        get
        {
            // Each bound falls back on its own: a custom minimum of 2 with no custom maximum gives
            // a range from 2 to the subclass default maximum.
            if (this.UseCustomFullDisplayValues &&
                this.CustomMinFullDisplayValue != null)
            {
                return this.CustomMinFullDisplayValue;
            }

            return this.DefaultMinFullDisplayValue;
        }
    }

    /// <inheritdoc />
    public abstract PhysicalValue DefaultMinFullDisplayValue { get; }

    /// <inheritdoc/>
    public override DeviceType DeviceType => DemodulationGlobalProvider.DeviceType;

    /// <inheritdoc />
    public override PackageIdentifier Package => DemodulationGlobalProvider.PackageId;

    /// <inheritdoc />
    public override IPoint Point => this.DemodulationProvider?.SourceWaveform?.Point;

    /// <inheritdoc />
    public override TimeSpan QuickestUpdateRate => TimeSpan.Zero;

    /// <inheritdoc />
    public override TimeSpan UpdateRate => this.DemodulationProvider?.UpdateRate ?? TimeSpan.Zero;

    #endregion

    #region Construction

    /// <summary>
    /// Creates a DemodulationDataEntity with the specified identifier.
    /// </summary>
    /// <param name="id">The unique identifier</param>
    protected DemodulationDataEntity(Guid id) : base(id)
    {
    }

    /// <inheritdoc />
    protected DemodulationDataEntity()
    {
    }

    #endregion

    #region Public Methods

    /// <inheritdoc />
    public override void HandleParentChainChanged()
    {
        // DemodulationProvider is declared to depend on Parent, so after the base handling a
        // change is raised for it explicitly, letting listeners re-read the provider.
        base.HandleParentChainChanged();

        this.RaisePropertyChanged(nameof(this.DemodulationProvider));
    }

    /// <inheritdoc />
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        // True only when the other entity is also a DemodulationDataEntity with the same provider
        // reference; any other entity type or null gives false, while two entities that both have
        // no provider count as synchronized.
        var otherDemod = other as DemodulationDataEntity;
        return otherDemod != null &&
               otherDemod.DemodulationProvider == this.DemodulationProvider;
    }

    /// <inheritdoc />
    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // Every view other than Hardware keeps the base parent.
        if (!view.Equals(ConfigurationView.Hardware))
        {
            return base.GetParent(view);
        }

        // If hardware view is used
        // inverse relationship between demodulation provider and demodulated entities
        // to show entities under the demodulation provider as per their owner.
        IConfigurationNode demodulationProvider = this.DemodulationProvider;

        // Null when no provider is attached.
        return demodulationProvider;
    }

    #endregion

    #region Protected Methods

    /// <inheritdoc />
    protected override IScalarDataEntity GetSpeedReference()
    {
        // Dereferences DemodulationProvider without a null check, so a provider must be attached
        // before this is called.
        return this.DemodulationProvider.SpeedReference;
    }

    /// <inheritdoc />
    protected override T GetProcessingBlock<T>()
    {
        // The cast uses as, so a processing block of another type yields null instead of throwing;
        // a provider must be attached.
        return this.DemodulationProvider.ProcessingBlock as T;
    }

    /// <inheritdoc />
    protected override void GetParents(List<IConfigurationNode> parents)
    {
        // The provider is appended after the base parents and only when one is present.
        base.GetParents(parents);

        if (this.DemodulationProvider != null)
        {
            parents.Add(this.DemodulationProvider);
        }
    }

    /// <inheritdoc />
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        // Base copying runs first; the custom display settings are copied only when the source is
        // also a DemodulationDataEntity, otherwise they keep their current values.
        base.CopyFrom(sourceNode, cloneManager);

        var sourceDemodEntity = sourceNode as DemodulationDataEntity;

        if (sourceDemodEntity != null)
        {
            this.UseCustomFullDisplayValues = sourceDemodEntity.UseCustomFullDisplayValues;
            this.CustomMaxFullDisplayValue = sourceDemodEntity.CustomMaxFullDisplayValue?.Clone();
            // Clone is called only on non-null values, so a null custom bound in the source stays
            // null in the copy.
            this.CustomMinFullDisplayValue = sourceDemodEntity.CustomMinFullDisplayValue?.Clone();
        }
    }

    /// <inheritdoc />
    protected override void ValidateNode(ValidationResultCollection results)
    {
        // Base validation runs first, then the display range and name checks add their results to
        // the same collection.
        base.ValidateNode(results);

        // Full display value
        this.ValidateProperty(
            e => e.MaxFullDisplayValue,
            ValidationResultLevel.ActivationError,
            propertyName: LantariaPropertyKey.ConfigurationErrorMaxFullDisplayNotDefined,
            validator: NotNullValidator<DemodulationDataEntity, PhysicalValue>.Instance,
            results: results);

        // These null checks use the resolved bounds, so an unset custom value is only an error
        // when the subclass default is also null.
        this.ValidateProperty(
            e => e.MinFullDisplayValue,
            ValidationResultLevel.ActivationError,
            propertyName: LantariaPropertyKey.ConfigurationErrorMinFullDisplayNotDefined,
            validator: NotNullValidator<DemodulationDataEntity, PhysicalValue>.Instance,
            results: results);

        // The effective maximum must compare Greater than the effective minimum, otherwise
        // InvalidFullDisplayRange is reported; with the crest factor defaults of 1 and 100 this
        // passes, while a custom minimum of 150 against that maximum fails.
        this.ValidateProperty(
            e => e.MaxFullDisplayValue,
            ValidationResultLevel.ActivationError,
            DemodulationValidationResultMessageProvider.InvalidFullDisplayRange,
            LantariaPropertyKey.ConfigurationErrorMaxFullDisplayNotDefined,
            new ComparisonWithValidator<DemodulationDataEntity, PhysicalValue>(
                ComparisonOperator.Greater,
                e => e.MinFullDisplayValue,
                LantariaPropertyKey.ConfigurationErrorMinFullDisplayNotDefined),
            results);

        // Unique names
        var names = this.ProcessingBlock.GetDataEntities().Select(de => de.Name);

        // The names query is lazy and is enumerated when the validator runs; the check is that
        // this entity's Name is unique within the names of all data entities of its processing
        // block.
        this.ValidateProperty(
            e => names,
            ValidationResultLevel.ActivationError,
            DemodulationValidationResultMessageProvider.ExtractionNameNotUnique,
            LantariaPropertyKey.SignalProcessingDataEntityName,
            new UniqueInSequenceValidator<DataEntity, string, IEnumerable<string>>(
                e => this.Name,
                e => names),
            results);
    }

    #endregion
}
