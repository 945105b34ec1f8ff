/*
 * Declares a persisted event definition for data diagnostics that carries an event level.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;

    public interface IDataDiagnosticEventDefinition : ILantariaPersistedEventDefinition
    {
        LantariaEventLevel Level { get; }
    }
