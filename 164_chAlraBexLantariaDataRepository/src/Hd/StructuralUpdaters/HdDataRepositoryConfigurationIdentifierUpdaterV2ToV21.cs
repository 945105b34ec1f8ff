/*
 * Raises the repository from version 2.0 to 2.1 by picking one active configuration Guid and
 * passing it to a subclass that upgrades or creates the general information. Progress is reported
 * as steps 1, 2 and 3 of 3 around those two stages.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public abstract class HdDataRepositoryConfigurationIdentifierUpdaterV2ToV21 : IHdDataRepositoryUpdater
    {
        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public bool Update(IHdDataRepository dataRepository)
        {
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(1, 3));

            var configName = StructuralUpdaterV20ToV21Helper.GetActiveConfigurationNameAndId(dataRepository, out var confId);

            Guid configId;
            // With no active configuration name, a random Guid is used. Otherwise the stored id is
            // used unless it is empty, in which case a Guid is derived from the name with 0.
            if (configName == null)
                configId = Guid.NewGuid();
            else
                configId = confId != Guid.Empty ? confId : configName.ConvertToGuid(0);

            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(2, 3));
            UpgradeOrCreateGeneralInformation(dataRepository, configId);

            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(3, 3));
            // The version is set only after the subclass call returns, so an exception there
            // leaves it unchanged.
            dataRepository.DataRepositoryVersion = ToVersion;

            return true;
        }

        protected abstract void UpgradeOrCreateGeneralInformation(IHdDataRepository dataRepository, Guid activeConfigurationId);

        public Version FromVersion { get; } = new Version(2, 0);

        public Version ToVersion { get; } = new Version(2,1);

        public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>();
    }
}
