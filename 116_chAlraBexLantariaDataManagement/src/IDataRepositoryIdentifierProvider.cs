/*
 * Declares a source that enumerates data repository identifiers.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface IDataRepositoryIdentifierProvider
    {
    #region " methods "
        IEnumerable<IDataRepositoryIdentifier> GetDataRepositoryIdentifiers();
    #endregion
    }
}
