/*
 * Records an event acknowledgment as a timestamp, user and comment.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public interface ILantariaEventAcknowledgment
    {
        DateTime TimeStamp { get; }

        String User { get; }

        String Comment { get; }
    }
