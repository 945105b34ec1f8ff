/*
 * Describes a user generated event item with its narrowed entity configuration and user name.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

    public interface ILantariaUserGeneratedEventItem : ILantariaEventItem
    {
        new ILantariaUserGeneratedEventEntity Configuration { get; set; }
        String User { get; }
    }
