/*
 * Holds fixed identifiers for post-processing components. Each pairs a constant Guid with a parent
 * identifier from ComponentIdentifierProvider, either SynchronousPostProcessing or PostProcessing,
 * and a display name taken from the resource strings.
 */
using System;
using ch.AlraBex.Lantaria.Server.Core.Data.Properties;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
  internal static class PostProcessorsIdentifiers
  {
    #region Synchronous Post-processing

    public static readonly ComponentIdentifier MachineStatesSynchronousPostProcessing = new ComponentIdentifier(new Guid("C792F9B4-72C8-449F-B21A-E3B5D855897D"), ComponentIdentifierProvider.SynchronousPostProcessing, Properties.Resources.Component_MachineStatesSynchronousPostProcessing);
    public static readonly ComponentIdentifier MachineTransientStatesSynchronousPostProcessing = new ComponentIdentifier(new Guid("B5546EB1-2E34-41D3-BF9C-F9BE910FE6BE"), ComponentIdentifierProvider.SynchronousPostProcessing, Properties.Resources.Component_MachineTransientStatesSynchronousPostProcessing);

    #endregion Synchronous Post-processing

    #region Post-processing

    /// <summary>
    /// Only the data diagnostic identifier passes performanceMonitored: true; the others leave that
    /// optional parameter at the constructor's default.
    /// </summary>
    public static readonly ComponentIdentifier MachineAlarmsStatesPostProcessing = new ComponentIdentifier(new Guid("676A7077-DA35-4471-B7BA-A3F5CCE8BB1E"), ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_MachineAlarmsStatesPostProcessing);

    public static readonly ComponentIdentifier DataDiagnosticPostProcessing = new ComponentIdentifier(new Guid("C980C709-4B2C-46D8-992E-A5558A14B72D"), ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_DataDiagnosticPostProcessing, performanceMonitored: true);

    #endregion Post-processing

    #region Synchronous Post-processing in a Post-processing

    /// <summary>
    /// Although its region places it inside a post-processing run, its parent identifier is
    /// SynchronousPostProcessing, the same as in the first group.
    /// </summary>
    public static readonly ComponentIdentifier DependantEntitiesSynchronousPostProcessing = new ComponentIdentifier(new Guid("2D6BF524-DFDD-405D-9379-BC0216275668"), ComponentIdentifierProvider.SynchronousPostProcessing, Properties.Resources.Component_DependantEntitiesSynchronousPostProcessing);

    #endregion Synchronous Post-processing in a Post-processing
  }
}
