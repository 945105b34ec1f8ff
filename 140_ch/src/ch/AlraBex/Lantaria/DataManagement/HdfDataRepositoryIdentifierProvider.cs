using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    /// Represents an LANTARIA data repository identifier provider.
    /// </summary>
    internal sealed class HdfDataRepositoryIdentifierProvider : IDataRepositoryIdentifierProvider
    {
        /// <summary>
        /// Gets the singleton instance of this provider.
        /// </summary>
        public static HdfDataRepositoryIdentifierProvider Instance { get; } = new HdfDataRepositoryIdentifierProvider();

        /// <summary>
        /// Initializes a new instance of <see cref="HdfDataRepositoryIdentifierProvider"/>.
        /// </summary>
        private HdfDataRepositoryIdentifierProvider()
        {
        }

        #region IDataRepositoryIdentifierProvider

        /// <inheritdoc />
        public IEnumerable<IDataRepositoryIdentifier> GetDataRepositoryIdentifiers()
        {
            // Only repositories for the local machine name are listed.
            return HdfHelper.GetDataRepositoryIdentifiers(System.Environment.MachineName);
        }

        #endregion
    }
}
