/*
 * Records one occurrence of a data-diagnostic event entity, with its timestamp, last update,
 * comment and persisted flag. The entity is held in a field that protobuf-net skips, and the
 * Configuration property reaches it through the generic Get/SetConfiguration overrides. Level and
 * message are read from that entity on demand. Clone builds a new item with the same entity and
 * timestamp but new update data.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ProtoBuf;

[ProtoContract]
public class DataDiagnosticEventItem : LantariaEventItem, ILantariaPersistedEventItem
{
    /// <summary>
    /// Not serialized, so after deserialization this stays null until Configuration is assigned;
    /// until then GetLevel and GetMessage throw NullReferenceException.
    /// </summary>
    [ProtoIgnore]
    private IDataDiagnosticEventEntity _configuration;

	public IDataDiagnosticEventEntity Configuration
	{
		// Casts to the concrete DataDiagnosticEventEntity, so it throws InvalidCastException when
		// a different implementation of the interface was stored.
		get => GetConfiguration<DataDiagnosticEventEntity>();
		set => SetConfiguration(value);
	}

    #region Overrides of LantariaEventItem

	public override LantariaEventType Type => LantariaEventType.DataDiagnostic;

    #endregion

    public DataDiagnosticEventItem()
    {
        // for serializabillity
    }

    /// <summary>
    /// Reads dataDiagnosticEventEntity.Identifier before any other step, so a null entity throws
    /// NullReferenceException. Only the timestamp is passed through RoundAtMillisecond here;
    /// lastUpdate goes to the base as given.
    /// </summary>
    public DataDiagnosticEventItem(IDataDiagnosticEventEntity dataDiagnosticEventEntity, DateTime timestamp, DateTime lastUpdate, string comment, bool isPersisted)
        : base(dataDiagnosticEventEntity.Identifier, lastUpdate, isPersisted, comment)
    {
        _configuration = dataDiagnosticEventEntity;
        TimeStamp = timestamp.RoundAtMillisecond();
    }

    /// <summary>
    /// Shorthand for a new, unpersisted occurrence: lastUpdate equals the timestamp and there is no
    /// comment.
    /// </summary>
    public DataDiagnosticEventItem(DataDiagnosticEventEntity dataDiagnosticEventEntity, DateTime timestamp)
        : this(dataDiagnosticEventEntity, timestamp, timestamp, null, false)
    {
    }

    #region Overrides of LantariaEventItem

    protected override bool IsEventAcknowledgeable()
    {
        return true;
    }

    protected override LantariaEventLevel GetLevel()
    {
        return _configuration.DataDiagnosticDefinition.Level;
    }

    protected override string GetMessage()
    {
        return _configuration.Message;
    }

    #endregion

    #region Overrides of LantariaPersistedEventItem

    protected override T GetConfiguration<T>()
    {
        return (T)(object)_configuration;
    }

    protected override void SetConfiguration<T>(T value)
    {
        _configuration = (IDataDiagnosticEventEntity)(object)value;
    }

    #endregion

    #region Overrides of LantariaEventItem

    protected override ILantariaEventItem Clone(DateTime newLastUpdate, string comment, ILantariaEventAcknowledgment acknowledgment, bool isPersisted)
    {
        // The acknowledgment is applied by the initializer after construction. TimeStamp has
        // already been rounded once, so passing it back through the constructor leaves it as
        // stored.
        return new DataDiagnosticEventItem(_configuration, TimeStamp, newLastUpdate, comment, isPersisted){Acknowledgment = acknowledgment};
    }

    #endregion
}
