/*
 * Describes a data diagnostic event entity with its diagnostic definition, message, owner and
 * attached Condition. The owner is an IDataDiagnosticEventEntityOwner, a configuration node that
 * holds an observable collection of these entities.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Mathematical.Formula;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public interface IDataDiagnosticEventEntity : ILantariaEventEntity
    {
        IDataDiagnosticEventDefinition DataDiagnosticDefinition { get; }

        String Message { get; }

        IDataDiagnosticEventEntityOwner EventEntityOwner { get; }

        Condition Condition { get; }
    }
