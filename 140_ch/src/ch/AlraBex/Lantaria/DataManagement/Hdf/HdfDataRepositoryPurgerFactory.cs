/*
 * Provides one shared factory that turns a generic repository and purge options into the HDF
 * purger. Both arguments must be non-null, and only an HdfDataRepository is accepted; any other
 * repository raises NotSupportedException naming its type.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    /// <summary>
    /// Creates the purgers for HDF data repositories.
    /// </summary>
    internal sealed class HdfDataRepositoryPurgerFactory : IDataRepositoryPurgerFactory
    {
        #region Ctor

        /// <summary>
        /// Private, so Instance stays the only object of this class.
        /// </summary>
        private HdfDataRepositoryPurgerFactory()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the single instance of the factory.
        /// </summary>
        public static HdfDataRepositoryPurgerFactory Instance { get; } = new HdfDataRepositoryPurgerFactory();

        #endregion

        #region Implementation of IDataRepositoryPurgerFactory

        public IDataRepositoryPurger CreateDataRepositoryPurger(IDataRepository dataRepository, PurgeDataManagementJobOptions purgeOptions)
        {
            if (dataRepository is null)
                throw new ArgumentNullException(nameof (dataRepository));

            if (purgeOptions is null)
                throw new ArgumentNullException(nameof (purgeOptions));

            // The pattern match both checks the type and yields the typed repository that the
            // purger constructor needs.
            if (!(dataRepository is HdfDataRepository hdfRepository))
            {
                throw new NotSupportedException(
                    $"The data repository type {dataRepository.Identifier.Type} is not supported by this purger.");
            }

            return new HdfDataRepositoryPurger(hdfRepository, purgeOptions);
        }

        #endregion
    }
}
