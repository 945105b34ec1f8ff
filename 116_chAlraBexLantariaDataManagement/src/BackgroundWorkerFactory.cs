using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.FileRollManagement;

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// Represents a factory of <see cref="IDataManagementCopyJobWorker"/> objects.
/// </summary>
public class BackgroundWorkerFactory
{
#region Fields

/// <summary>
/// Keyed by CopyFormat, which hashes and compares by Id, so separate instances with the same Id
/// share one builder.
/// </summary>
private readonly Dictionary<CopyFormat, BackgroundWorkerBuilder> _registeredBuilders = new();

#endregion

#region Methods

public void Register(CopyFormat copyFormat, BackgroundWorkerBuilder builder)
{
// Replaces any builder already registered for the format, whereas RegisterRepositoryFormat rejects
// duplicates.
_registeredBuilders[copyFormat] = builder;
}

    /// <summary>
    /// Instantiates an object controlling a background worker thread.
    /// </summary>
    /// <param name="copyFormat">The copy format.</param>
    /// <param name="dataManagementService">The data management service.</param>
    /// <param name="dataCopyOptions">The data copy options.</param>
    /// <param name="executionOccurence">The occurence of the copy (1 if it was the first copy to be executed in this batch, 2 for the second, etc.).</param>
    /// <param name="totalNumberOfExecutionOccurence">The total expected number of copies to be executed in this batch.</param>
    /// <param name="sourceDataRepository">The source data repository.</param>
    /// <param name="fileRollManager">The file roll manager.</param>
    /// <param name="headerLines">The header lines.</param>
    /// <returns>The background worker.</returns>
    public IDataManagementCopyJobWorker Instantiate(CopyFormat copyFormat,
        ILantariaDataManagementService dataManagementService, CopyDataManagementJobOptions dataCopyOptions,
        int executionOccurence, int totalNumberOfExecutionOccurence, IDataRepository sourceDataRepository,
        IFileRollManager fileRollManager, IEnumerable<string> headerLines)
    {
        // Returns null when no builder is registered for the format. Otherwise all arguments are
        // passed through unchanged.
        return _registeredBuilders.TryGetValue(copyFormat, out var builder) ? builder(copyFormat, dataManagementService, dataCopyOptions,
            executionOccurence, totalNumberOfExecutionOccurence,
            sourceDataRepository, fileRollManager,headerLines) : null;
    }

    #endregion

#region BackgroundWorkerBuilder

    /// <summary>
    /// The parameters mirror Instantiate, so a builder receives the same format that was used to
    /// look it up.
    /// </summary>
    public delegate IDataManagementCopyJobWorker BackgroundWorkerBuilder(CopyFormat copyFormat,
        ILantariaDataManagementService dataManagementService,
        CopyDataManagementJobOptions dataCopyOptions,
        int executionOccurence,
        int totalNumberOfExecutionOccurence,
        IDataRepository sourceDataRepository,
        IFileRollManager fileRollManager,
        IEnumerable<string> headerLines);

#endregion
}
