using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.Extensions;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Holds a data files mapping per buffer id.
    /// </summary>
    internal class HdfBufferDataFilesMapping
    {
        private readonly HdfDataRepository _dataRepository;
        private readonly IEnumerable<IHdPackageAccess> _packageAccesses;
        /// <summary>
        /// Also serves as the lock object for every access below.
        /// </summary>
        private readonly Dictionary<int, HdDataFilesMapping> _dataFilesMappingsByBufferId;

        public IEnumerable<HdDataFilesMapping> DataFilesMappings
        {
            get
            {
                lock (_dataFilesMappingsByBufferId)
                {
                    // Returns a copy so callers can enumerate without holding the lock while other
                    // threads add buffers.
                    return _dataFilesMappingsByBufferId.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfBufferDataFilesMapping" /> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="dataFilesMappingsByBufferId">The data files mappings per buffer id.</param>
        public HdfBufferDataFilesMapping(HdfDataRepository dataRepository, IEnumerable<IHdPackageAccess> packageAccesses, Dictionary<int, HdDataFilesMapping> dataFilesMappingsByBufferId)
        {
            _dataRepository = dataRepository;
            _packageAccesses = packageAccesses;
            _dataFilesMappingsByBufferId = dataFilesMappingsByBufferId;
            if (_dataFilesMappingsByBufferId is null)
            {
                _dataFilesMappingsByBufferId = new Dictionary<int, HdDataFilesMapping>();
            }
        }

        /// <summary>
        /// Gets the data files mapping for the given buffer id.
        /// </summary>
        /// <param name="bufferId">The buffer identifier.</param>
        /// <returns>The data files mapping for the buffer.</returns>
        public HdDataFilesMapping GetBufferDataFilesMapping(int bufferId)
        {
            lock (_dataFilesMappingsByBufferId)
            {
                if (!_dataFilesMappingsByBufferId.TryGetValue(bufferId, out HdDataFilesMapping dataFilesMapping))
                {
                    // Can return null with a version mismatch; null is then cached, so the factory
                    // is not retried for that buffer.
                    dataFilesMapping = HdfDataFilesMappingForBufferFactory.Create(_dataRepository, _packageAccesses, bufferId);
                    // Runs under the lock, so two threads asking for the same new buffer never
                    // both add it.
                    _dataFilesMappingsByBufferId.Add(bufferId, dataFilesMapping);
                }
                return dataFilesMapping;
            }
        }

        /// <summary>
        /// Removes the file mappings for the given data entity identifier from the data files mapping of each buffer.
        /// </summary>
        /// <param name="dataEntityId">The data entity identifier.</param>
        /// <param name="dataEntityFileMappings">The data entity file mappings.</param>
        public void RemoveFileMappings(Guid dataEntityId, params IHdFileMapping[] dataEntityFileMappings)
        {
            lock (_dataFilesMappingsByBufferId)
            {
                _dataFilesMappingsByBufferId.Values.ForEach(m =>
                {
                    // Null entries cached by GetBufferDataFilesMapping are skipped.
                    m?.RemoveFileMappings(dataEntityId, dataEntityFileMappings);
                });
            }
        }
    }
}
