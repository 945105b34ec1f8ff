/*
 * Declares a reducer that processes a CSV package from an input stream into an output stream. It
 * exposes the repository content it handles, a priority, and the count, first and last timestamps
 * and configuration revisions of the items it reduced.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface ICsvTransferablePackageReducer 
    {

    #region " properties "
            ch.AlraBex.Lantaria.DataRepository.DataRepositoryContentIdentifier DataRepositoryContentIdentifier { get; }

            int Priority { get; }

            int ReducedItemsCount { get; }

            DateTime? ReducedFirstEntry { get; }

            DateTime? ReducedLastEntry { get; }

            IEnumerable<int> ReducedConfigurationRevisions { get; }

    #endregion

    #region " methods "
            /// <summary>
            /// isFinalPackage defaults to false, so the last package must be marked explicitly.
            /// </summary>
            void Process(Stream input, Stream output, bool isFinalPackage = false);

    #endregion
    }
}
