/*
 * Registers an access check for the Hdf repository type that decides accessibility only from the
 * start file. The check tests whether that file can be opened with the requested access and share
 * mode; the storage folder is not checked.
 */
using ch.AlraBex.Lantaria.DataRepository.Helper;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    public static class HdfDataRepositoryAccessPolicy
    {
        public static void Register()
        {
            RepositoryAccessPolicyRegistry.Instance.RegisterAccessPolicy(HdfDataRepositoryIdentifier.DataRepositoryType, CheckAccess);
        }

        private static bool CheckAccess(IDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess requiredFileAccess, FileShare requiredFileShare)
        {
            // A null identifier throws ArgumentNullException, and an identifier of another
            // repository type throws ArgumentOutOfRangeException.
            if (!(dataRepositoryIdentifier is HdfDataRepositoryIdentifier id))
            {
                if (dataRepositoryIdentifier == null)
                {
                    throw new ArgumentNullException(nameof(dataRepositoryIdentifier));
                }
                throw new ArgumentOutOfRangeException(nameof(dataRepositoryIdentifier));
            }
            return FileEx.CheckAccessRights(id.StartFilePath, requiredFileAccess, requiredFileShare);
        }
    }
}
