using ProtoBuf;

 namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Represents the acknowledgment of an event.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class LantariaEventAcknowledgment : ILantariaEventAcknowledgment
{
    [ProtoMember(1)]
    private readonly DateTime m_timeStamp;

    [ProtoMember(2)]
    private readonly string m_user;

    [ProtoMember(3)]
    private readonly string m_comment;

    /// <summary>
    /// Time stamp of the acknowledgment. Must be UTC.
    /// </summary>
    public DateTime TimeStamp => m_timeStamp;

    /// <summary>
    /// The user who acknowledged the event.
    /// </summary>
    public string User => m_user;

    public string Comment => m_comment;

    /// <summary>
    /// Constructor.
    /// </summary>
    public LantariaEventAcknowledgment(DateTime timeStamp, string user, string comment = null)
    {
        if (user == null)
            throw new ArgumentNullException(nameof(user), ResourceStrings.Get(111225));

        // An empty user name is accepted and replaced by a fixed name with a warning. A null user
        // name is rejected.
        if (user == string.Empty)
        {
            user = ResourceStrings.Get(111173);
            _logger.Warning(ResourceStrings.Get(111192) + user + ResourceStrings.Get(111108));
        }
        // Must satisfy round-trip because time stamps are rounded at millisecond
        m_timeStamp = timeStamp.RoundAtMillisecond();
        m_user = user;
        // A null comment is stored as an empty string, so Comment never returns null.
        m_comment = comment ?? string.Empty;
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(ResourceStrings.Get(111746));

    /// <summary>
    /// Parameterless constructor used by protobuf-net for deserialization.
    /// </summary>
    private LantariaEventAcknowledgment()
    {
    }
}
