using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Moves a repository from FromVersion to ToVersion. It should run only once its prerequisites
    /// hold, and it reports its progress through UpdateProgressChanged.
    /// </summary>
    public interface IHdDataRepositoryUpdater
    {
        /// <summary>
        /// Raised while Update runs so callers can follow long updates.
        /// </summary>
        event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        /// <summary>
        /// Version the repository must have for this updater to apply. ToVersion is the version it
        /// has after a successful update.
        /// </summary>
        Version FromVersion { get; }
        Version ToVersion { get; }

        /// <summary>
        /// Prerequisites that are required before being eligible for execution of this updater.
        /// </summary>
        List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; }

        /// <summary>
        /// Content identifier if available.
        /// </summary>
        DataRepositoryContentIdentifier ContentIdentifier { get; }

        /// <summary>
        /// Update data repository to execute.
        /// </summary>
        bool Update(IHdDataRepository dataRepository);
    }
}
