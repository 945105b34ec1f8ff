/*
 * Adds a Guid updater identifier and typed equality to the updater descriptor.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdDataRepositoryUpdaterDescriptor : IDataRepositoryUpdaterDescriptor, IEquatable<IHdDataRepositoryUpdaterDescriptor>
    {
        Guid UpdaterIdentifier { get; }
    }
}
