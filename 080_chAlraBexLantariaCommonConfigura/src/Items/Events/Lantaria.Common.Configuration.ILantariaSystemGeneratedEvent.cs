/*
 * Declares system generated event entities, whose Definition is typed as a system generated
 * definition, and their items, which carry string parameters and a settable Configuration narrowed
 * to such an entity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

    public interface ILantariaSystemGeneratedEventEntity : ILantariaProvidedEventEntity
    {
        ILantariaSystemGeneratedEventDefinition Definition { get; }
    }

    public interface ILantariaSystemGeneratedEventItem : ILantariaEventItem
    {
        String[] Parameters { get; }
        new ILantariaSystemGeneratedEventEntity Configuration { get; set; }
    }
