/*
 * A singleton factory for database-backed data repositories. GetDataRepository sizes the database
 * cache from available physical memory, builds connection information around it and opens the
 * repository through DatabaseDataRepository. CreateDataRepository asks DatabaseDataRepository for
 * a new one. The options argument is ignored by both methods. The identifier is cast with `as`, so
 * other identifier kinds arrive as null.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal sealed class DatabaseDataRepositoryFactory : IDataRepositoryFactory
    {
        /// <summary>
        /// Created eagerly during type initialization; the private constructor leaves Instance as
        /// the only way to get the factory.
        /// </summary>
        private static readonly DatabaseDataRepositoryFactory m_instance = new DatabaseDataRepositoryFactory();

        /// <summary>
        /// Compared directly with the available memory value; it equals 750 × 2^20.
        /// </summary>
        private const int MEMORY_LOWER_LIMIT_IN_MB = 786432000; // 0.75 gb

        /// <summary>
        /// Equals 2560 × 2^20.
        /// </summary>
        private const ulong MEMORY_UPPER_LIMIT_IN_MB =
            2684354560; // 2.5 gb

        public DataRepositoryType DataRepositoryType
        {
            get { return DatabaseDataRepositoryIdentifier.DataRepositoryType; }
        }

        public static DatabaseDataRepositoryFactory Instance
        {
            get { return m_instance; }
        }

        private DatabaseDataRepositoryFactory()
        {
        }

        public void GetDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions,
            out IDataRepository dataRepository)
        {
            // The middle branch takes 80% of the memory and shifts right by 20, dividing by
            // 1048576. Both ends join their fixed values: 786432000 × 0.8 = 629145600 >> 20 = 600,
            // and 2684354560 × 0.8 = 2147483648 >> 20 = 2048. 1073741824 gives 819.
            ulong cacheInMb;
            try
            {
                var availableMemory = ComputerInfo.AvailablePhysicalMemory;

                // no need to set under .75 Gb
                if (availableMemory < MEMORY_LOWER_LIMIT_IN_MB)
                    cacheInMb = 600;
                // no need to set over 2.5 Gb
                else if (availableMemory > MEMORY_UPPER_LIMIT_IN_MB)
                    cacheInMb = 2048;
                // in the middle
                else
                    cacheInMb = (ulong) (availableMemory * 0.8) >> 20;
            }
            catch
            {
                // Any failure while reading memory falls back to the minimum cache of 600.
                cacheInMb = 600;
            }

            // Only CACHE_SIZE varies between calls; every other connection setting is fixed text.
            var dbCnxInfo = new DatabaseConnectionInformation(
                string.Format(
                    "CACHE_SIZE={0}; CHECKPOINT_TIME=5; COMPRESSED=YES; DATABASE_CIPHER='Advanced Encryption Standard'; DELAYED_COMMIT_TIMEOUT=5; DISK_READ_SIZE=63k; DISK_SWITCH_TIMEOUT=10s;  DISK_WRITE_SIZE=128k; FIPS=NO; LOG_DISK_READ_SIZE=7k; MIN_TABLE_SIZE_FOR_WRGIN=4k; MIRROR_LOG_ON_PAGE_FULL=YES; MIRROR_LOG_ON_TIMEOUT=YES; PAGE_SIZE=4096;",
                    cacheInMb), "<database-password>", "DBA");

            dataRepository = DatabaseDataRepository.GetDatabaseDataRepository(
                identifier as DatabaseDataRepositoryIdentifier, dbCnxInfo);
        }

        public IDataRepository CreateDataRepository(IDataRepositoryIdentifier identifier,
            DataRepositoryOptions dataRepositoryOptions)
        {
            return DatabaseDataRepository.CreateNewDataRepository(identifier as DatabaseDataRepositoryIdentifier, false);
        }
    }
}
