/*
 * Holds two fixed Guid keys for action categories, parsed once from constant strings when the
 * class is first used.
 */
using System;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar
{
    public static class ActionsRegistry
    {
        public static readonly Guid MachineActions = Guid.Parse("a4b8d5bc-c19e-4e72-97f8-feeb8589d2a7");
        public static readonly Guid MachineComponentProcessingActions = Guid.Parse("8e12f5d1-c6c7-41cb-9944-61bed09c6eeb");
    }
}
