/*
 * Holds four fixed ComponentIdentifier values for the data processing code, created once as static
 * read-only fields when the class is first used. Each value combines a constant Guid, a parent
 * identifier taken from ComponentIdentifierProvider, a resource text and the flag false.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.Data.Properties;
using System;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
    /// <summary>
    /// Provide the <see cref="ComponentIdentifier"/> objects to be used with the data processing service
    /// and more specifically with the <see cref="IDataManager"/> objects.
    /// </summary>
    internal static class DataComponentIdentifierProvider
    {
        /// <summary>
        /// Built from the same fixed Guid on every run, so the value stays the same across
        /// restarts; editing the literal yields a different identifier.
        /// </summary>
        public static readonly ComponentIdentifier MachineStatesSynchronousPostProcessing = new ComponentIdentifier(new Guid("42C8AE9E-5991-46D0-A01B-3DBE18C50D79"), ComponentIdentifierProvider.SynchronousPostProcessing, Properties.Resources.Component_MachineStatesSynchronousPostProcessing, false);
        public static readonly ComponentIdentifier MachineTransientStatesSynchronousPostProcessing = new ComponentIdentifier(new Guid("A3557C09-62A8-406F-9893-8B65DFCF2A18"), ComponentIdentifierProvider.SynchronousPostProcessing, Properties.Resources.Component_MachineTransientStatesSynchronousPostProcessing, false);
        /// <summary>
        /// Unlike the other three fields, this one uses ComponentIdentifierProvider.PostProcessing
        /// as its parent, not SynchronousPostProcessing.
        /// </summary>
        public static readonly ComponentIdentifier MachineAlarmsStatesPostProcessing = new ComponentIdentifier(new Guid("832794FA-DD4C-44c0-8A9B-4FC9E03E9735"), ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_MachineAlarmsStatesPostProcessing, false);
        public static readonly ComponentIdentifier DependantEntitiesSynchronousPostProcessing = new ComponentIdentifier(new Guid("EE47F153-DC13-4BD2-8162-2AF7496E4A0E"), ComponentIdentifierProvider.SynchronousPostProcessing, Properties.Resources.Component_DependantEntitiesSynchronousPostProcessing, false);
    }
}
