/*
 * Describes a requested structural update of a repository from one version to another; the worker
 * selects available updaters by this descriptor's UpdaterIdentifier and version range.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataRepositoryUpdaterDescriptor : IHdDataRepositoryUpdaterDescriptor
    {
        private readonly IHdDataRepository _dataRepository;

        public Version FromVersion { get; }

        public Version ToVersion { get; }

        public string Description { get; }

        public IDataRepositoryIdentifier DataRepositoryIdentifier => _dataRepository.Identifier;

        public Guid UpdaterIdentifier { get; } = HdConstants.StructuralUpdaterIdentifier;

        public HdDataRepositoryUpdaterDescriptor(IHdDataRepository dataRepository, Version fromVersion, Version toVersion, string description)
        {
            _dataRepository = dataRepository;
            FromVersion = fromVersion;
            ToVersion = toVersion;
            Description = description;
        }

        /// <summary>
        /// Only the updater identifier is compared, so descriptors with different versions or
        /// descriptions are equal.
        /// </summary>
        public bool Equals(IHdDataRepositoryUpdaterDescriptor other)
            => UpdaterIdentifier.Equals(other?.UpdaterIdentifier);
    }
}
