using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// HdaDataWriter
    /// </summary>
    internal class HdaDataWriter : HdDataWriter, IHdaDataWriter
    {
        readonly IHdDataFilesMapping m_dataFilesMapping;

        /// <summary>
        /// HdaDataWriter
        /// </summary>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="dataEntityCacheGroup"></param>
        /// <param name="filesArchive"></param>
        /// <param name="dataFilesMapping"></param>
        /// <param name="dataFileOptions"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        public HdaDataWriter(IEnumerable<IHdPackageAccess> packageAccesses, DataEntityCacheGroup dataEntityCacheGroup, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, IHdDataFileOptions dataFileOptions, bool callingThreadAlreadyHoldLock = false)
            : base(filesArchive, 
				(callingThreadAlreadyHoldLock ? null : NoopFilesLocker<DataLockIdentifier>.Instance), 
				dataFilesMapping, 
				dataEntityCacheGroup, 
				packageAccesses, 
				dataFileOptions)
        {
            m_dataFilesMapping = dataFilesMapping;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // The mapping is saved only after the base writer is disposed, so it records the state
            // after the files are closed.
            base.Dispose();
            // Any mapping changes made through this writer are persisted on every dispose,
            // including when GetWriter replaces the writer after an options change.
            m_dataFilesMapping.SaveModifications();
        }

        /// <summary>
        /// Gets the new data file path. If "existingDataFiles" is not set to null, the algorithm ensures that the newly generated file name
        /// is not already into the provided files list.
        /// </summary>
        /// <param name="dataEntityIdentifier"></param>
        /// <param name="existingFilesOfTheSameDataEntity"></param>
        /// <param name="variableSizeDataFilePath"></param>
        protected override string GetNewDataFilePath(ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath)
        {
            return HdaDataProvider.GetNewDataFilePath(dataEntityIdentifier, existingFilesOfTheSameDataEntity, out variableSizeDataFilePath);
        }
    }
}
