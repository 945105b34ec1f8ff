using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public class HdDataRepositoryStructuralUpdaterV24To30 : IHdDataRepositoryUpdater
{
    #region Events

    public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

    #endregion

    #region Public methods

    public bool Update(IHdDataRepository dataRepository)
    {
        UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(1, 2));

        dataRepository.DataRepositoryVersion = ToVersion;

        UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(2, 2));

        return true;
    }
    #endregion

    #region IHdDataRepositoryUpdater Members

    public System.Version FromVersion { get; } = new System.Version(2, 4);

    public System.Version ToVersion { get; } = new System.Version(3, 0);

    public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

    public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>();

    #endregion
}
