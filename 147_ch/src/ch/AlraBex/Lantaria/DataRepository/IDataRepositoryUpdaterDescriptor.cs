using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Describes an update of a certain version.
    /// </summary>
    /// <remarks>
    /// Normally the  <see cref="FromVersion"/> must be previous to the  <see cref="ToVersion"/>.
    /// </remarks>
    public interface IDataRepositoryUpdaterDescriptor
    {
        /// <summary>
        /// The origin version of the <see cref="IDataRepository"/>.
        /// </summary>
        System.Version FromVersion { get; }

        /// <summary>
        /// The targeted version of the <see cref="IDataRepository"/>.
        /// </summary>
        System.Version ToVersion { get; }

        /// <summary>
        /// The description of this update.
        /// </summary>
        String Description { get; }

        /// <summary>
        /// The data repository identifier of the data
        /// repository that this descriptor can update.
        /// </summary>
        IDataRepositoryIdentifier DataRepositoryIdentifier { get; }
    }
}
