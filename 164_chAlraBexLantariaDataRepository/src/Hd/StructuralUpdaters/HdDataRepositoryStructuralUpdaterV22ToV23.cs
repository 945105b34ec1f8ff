/*
 * Moves an HD data repository's structural version from 2.2 to 2.3 by only rewriting the version
 * number; no files are touched. Progress is reported as step 1 of 2 before the change and 2 of 2
 * after it. Its single prerequisite asks for the data file content at version 3.0.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public class HdDataRepositoryStructuralUpdaterV22ToV23 : IHdDataRepositoryUpdater
{
    #region Events

    public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

    #endregion

    #region Public methods

    /// <summary>
    /// Always returns true; without subscribers the null-conditional invokes skip both progress
    /// reports.
    /// </summary>
    public bool Update(IHdDataRepository dataRepository)
    {
        UpdateProgressChanged?.Invoke( this, new UpdateProgressChangedEventArgs(1, 2));

        // Assigns ToVersion, so the repository ends at 2.3 whatever version it held before.
        dataRepository.DataRepositoryVersion = ToVersion;

        UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(2, 2));

        return true;
    }
    #endregion

    #region IHdDataRepositoryUpdater Members

    public System.Version FromVersion { get; } = new System.Version(2, 2);

    public System.Version ToVersion { get; } = new System.Version(2, 3);

    public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

    /// <summary>
    /// A new list is created per instance and holds the data file content identifier with required
    /// version 3.0.
    /// </summary>
    public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
    {
        new HdDataRepositoryUpdaterPrerequisite(HdDataFile.FileDefinition.FileContentIdentifier.Identifier, new System.Version(3, 0))
    };

    #endregion
}
