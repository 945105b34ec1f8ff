/*
 * Moves an HD data repository's structural version from 2.3 to 3.0 by setting the version number
 * only, reporting progress 1 of 2 before and 2 of 2 after. It shares the structural updater
 * content identifier and, like the 2.2 to 2.3 step, requires the data file content at version 3.0.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public class HdDataRepositoryStructuralUpdaterV23ToV30 : IHdDataRepositoryUpdater
{
    #region Events

    public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

    #endregion

    #region IHdDataRepositoryUpdater Members

    public System.Version FromVersion { get; } = new System.Version(2, 3);

    public System.Version ToVersion { get; } = new System.Version(3, 0);

    /// <summary>
    /// Read from HdConstants on every access instead of stored once at construction.
    /// </summary>
    public DataRepositoryContentIdentifier ContentIdentifier => HdConstants.StructrualUpdaterContentIdentifier;

    public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
    {
        new HdDataRepositoryUpdaterPrerequisite(HdDataFile.FileDefinition.FileContentIdentifier.Identifier, new System.Version(3, 0))
    };

    #endregion

    #region Public methods

    /// <summary>
    /// Always returns true; the repository version is overwritten with ToVersion even if it was not
    /// 2.3.
    /// </summary>
    public bool Update(IHdDataRepository dataRepository)
    {
        UpdateProgressChanged?.Invoke( this, new UpdateProgressChangedEventArgs(1, 2));

        dataRepository.DataRepositoryVersion = ToVersion;

        UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(2, 2));

        return true;
    }
    #endregion
}
