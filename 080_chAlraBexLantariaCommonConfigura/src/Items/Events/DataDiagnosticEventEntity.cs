/*
 * Represents a data-diagnostic event raised for an owner by a specific condition, and stores both
 * through its persistence definition. The event's message and active state are read from the
 * condition. Its source entities are the input nodes of the condition's parent formula, looked up
 * for the stored owner. Definition data reaches the base class through the generic GetDefinition
 * override.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

[ProtoContract(AsReferenceDefault = true)]
public class DataDiagnosticEventEntity : LantariaPersistedEventEntity, IDataDiagnosticEventEntity
{
    #region Persistance

	/// <summary>
	/// Lists the owner and condition as persisted object properties, gives a factory that uses the
	/// private constructor, and hands in LantariaPersistedEventEntity's own definition as the last
	/// argument.
	/// </summary>
	public static readonly PersistedElementDefinition<DataDiagnosticEventEntity> PersistanceDefinition =
		new PersistedElementDefinition<DataDiagnosticEventEntity>(nameof(DataDiagnosticEventEntity), new IPropertyDefinition<DataDiagnosticEventEntity>[] {
			new ObjectDefinition<DataDiagnosticEventEntity, IDataDiagnosticEventEntityOwner>(nameof(EventEntityOwner), n => n.EventEntityOwner, (n, v) => n.EventEntityOwner = v, false),
			new ObjectDefinition<DataDiagnosticEventEntity, Condition>(nameof(Condition), n => n.Condition, (n, v) => n.Condition = v, false)},
			() => new DataDiagnosticEventEntity(),
			LantariaPersistedEventEntity.PersistanceDefinition
			);
	public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region Public Properties

    /// <summary>
    /// This is a hard cast, so it throws InvalidCastException when Definition is of another type.
    /// </summary>
    public IDataDiagnosticEventDefinition DataDiagnosticDefinition => (IDataDiagnosticEventDefinition)Definition;
        
    /// <summary>
    /// Null whenever no condition is set.
    /// </summary>
    public string Message => Condition?.EventMessage;

    /// <summary>
    /// Private setter: written only by the constructor or by the persistence setter lambda.
    /// </summary>
    public IDataDiagnosticEventEntityOwner EventEntityOwner { get; private set; }

    public Condition Condition { get; private set; }

    #endregion

    #region Constructors (internal only for serializabillity)

    /// <summary>
    /// Called by the factory lambda in PersistanceDefinition; owner and condition are then filled
    /// in through the property setters.
    /// </summary>
    private DataDiagnosticEventEntity()
        : base()
    {
        // for serialization
    }

    #endregion

    #region Constructors

    public DataDiagnosticEventEntity(DataDiagnosticEventDefinition definition, IDataDiagnosticEventEntityOwner eventEntityOwner, Condition condition)
        : base(definition, eventEntityOwner)
    {
        // The owner goes to the base constructor but is also kept here with its specific type,
        // because GetSourceEntities passes it to the formula.
        EventEntityOwner = eventEntityOwner;
        Condition = condition;
    }

    #endregion

    #region Implementation of LantariaProvidedEventEntity

    // remark: This is a bit of dump overload because of the missing support of generis in protobuf-net.
    //         This method get implemented from LantariaPersistedEventEntity. The type of the configuration node type
    //         is not known here, therfore we do the cast here but in the base, where the type is known.
    protected override T GetDefinition<T>()
    {
        // The cast goes through object so that it compiles for any T; it throws
        // InvalidCastException at run time when Definition is not a T.
        return (T)(object)Definition;
    }

    #endregion

    #region Overrides of LantariaEventEntity

    public override string Name => Definition.Name;

    public override DataDomain DataDomain => Definition.DataDomain;

    public override LantariaEventType Type => LantariaEventType.DataDiagnostic;

    /// <summary>
    /// Recomputed on every access; nothing is cached.
    /// </summary>
    public override IEnumerable<ILantariaEntity> SourceEntities => GetSourceEntities();

    /// <summary>
    /// The property pattern is false for a null Condition, so an entity without a condition is
    /// never active, whatever the base says.
    /// </summary>
    public override bool IsEntityActive => base.IsEntityActive && Condition is { IsActive: true };

    #endregion

    #region Private Methods

    private IEnumerable<ILantariaEntity> GetSourceEntities()
    {
	    // A missing condition yields an empty sequence. Otherwise Condition.Parent must be a
	    // ConditionFormula, or the cast throws. Inputs are resolved for EventEntityOwner, and
	    // values that are not ILantariaEntity are dropped silently.
	    return Condition == null ? Enumerable.Empty<ILantariaEntity>() :
		    ((ConditionFormula)Condition.Parent)
			    .GetInputConfigurationNodes(EventEntityOwner).Values.OfType<ILantariaEntity>();
    }

    #endregion
}
