using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public class HdDataRepositoryStructuralUpdaterV20To21_Events : IHdDataRepositoryUpdater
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

    public System.Version FromVersion { get; } = new System.Version(2, 0);

    public System.Version ToVersion { get; } = new System.Version(2, 1);

    public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

    public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
    {
        new HdDataRepositoryUpdaterPrerequisite(HdAlarmEventsFileV2Definition.FileDefinition.FileContentIdentifier.Identifier, new System.Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(global::HdUserEventsFile.FileDefinition.FileContentIdentifier.Identifier, new System.Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(global::HdSystemEventsFile.FileDefinition.FileContentIdentifier.Identifier, new System.Version(2, 0))
    };

    #endregion
}
