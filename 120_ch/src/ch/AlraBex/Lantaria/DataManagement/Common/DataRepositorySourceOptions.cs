/*
 * Abstract base describing the data repository an operation reads from; derived classes supply its
 * type, file name, location and identifier. SourceName is the file name without its folder or
 * extension, so "C:\data\Plant.db" gives "Plant".
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository;
using ProtoBuf;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    [ProtoContract]
    public abstract class DataRepositorySourceOptions
    {
        /// <summary>
        /// Caches the earliest activation time and is excluded from protobuf, so it is never
        /// serialized.
        /// </summary>
        [ProtoIgnore]
        private DateTime? _activationOfEarliestConfiguration;

        public String SourceName => Path.GetFileNameWithoutExtension(SourceFileName);

        public DateTime? ActivationTimeOfEarliestConfiguration
        {
            get
            {
                if (_activationOfEarliestConfiguration != null)
                {
                    return _activationOfEarliestConfiguration.Value;
                }

                if (SourceDataRepositoryIdentifier == null)
                {
                    return null;
                }

                // Opens the repository with metadata-only access and disposes it after the lookup.
                // A time that is found is cached, and later reads return it without opening the
                // repository. When no time is found nothing is cached, and the next read opens the
                // repository again.
                IDataRepository dataRepository;
                DataRepositoryProvider.GetDataRepository(SourceDataRepositoryIdentifier, out dataRepository, new DataRepositoryOptions { MetaDataOnlyAccess = true });
                using (dataRepository)
                {
                    if (dataRepository.TryGetActivationDateOfEarliestConfiguration(out var earliestConfigurationTime))
                    {
                        _activationOfEarliestConfiguration = earliestConfigurationTime;
                        return earliestConfigurationTime;
                    }
                }

                return null;
            }
        }

        public abstract DataRepositoryType SourceType { get; }
        public abstract String SourceFileName { get; }
        public abstract String SourceLocation { get; }
        public abstract IDataRepositoryIdentifier SourceDataRepositoryIdentifier { get; set; }
    }
}
