/*
 * Exposes the stored measurement data of an HdfDataRepository through the server's IDataAccess
 * interface. Availability, range, count and reader requests go straight to the repository's data
 * access. All writing goes through one IHdfDataWriter that the constructor creates. The
 * constructor also starts buffered-file reintegration for the active configuration revision, and
 * Dispose stops it. DataReader and DataWriter only forward calls to the repository reader and
 * writer they wrap.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    internal class DataAccess : IDataAccess
    {
        /// <summary>
        /// Set on the first Dispose so that later calls do not stop reintegration a second time.
        /// </summary>
        private bool _isDisposed;
        private readonly HdfDataRepository _dataRepository;
        /// <summary>
        /// Shared by reintegration and by every DataWriter that GetWriter returns.
        /// </summary>
        private readonly IHdfDataWriter _hdfDataWriter;

        public DataAccess(HdfDataRepository dataRepository, IConfigurationAccess configurationAccess, int maximumStandardFileSizeInBytes, int maximumVariableFileSizeInBytes, Dictionary<string, int> maximumStandardFileSizeInBytesOverridePerType, Dictionary<string, int> maximumVariableSizeFileSizeInBytesOverridePerType)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException("dataRepository");
            }

            if (configurationAccess == null)
            {
                throw new ArgumentNullException("configurationAccess");
            }

            // Falls back to -1 when no active configuration information can be read, so
            // reintegration still starts without a known revision.
            var revision = configurationAccess.Reader.TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation) ? configurationInformation.Revision : -1;

            _dataRepository = dataRepository;

            // The two per-type override dictionaries are copied, so later changes to the caller's
            // dictionaries do not reach the writer options. Passing null for either one makes the
            // Dictionary copy constructor throw.
            _hdfDataWriter = _dataRepository.DataAccess.GetWriter(new HdDataFileOptions(maximumStandardFileSizeInBytes, maximumVariableFileSizeInBytes, new Dictionary<string, int>(maximumStandardFileSizeInBytesOverridePerType), new Dictionary<string, int>(maximumVariableSizeFileSizeInBytesOverridePerType)), false);
            // Reintegration needs the writer, so it can only start after the writer has been
            // created.
            _hdfDataWriter.StartBufferedFilesReintegration(revision);
        }

        public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter)
        {
            return _dataRepository.DataAccess.GetDataAvailability(dataFilter);
        }

        public bool TryGetDataRange(out TimeRange dataRange)
        {
            return _dataRepository.DataAccess.TryGetDataRange(out dataRange);
        }

        public IDataReader GetDataReader(DataFilter filter, bool headerOnly)
        {
            // Each call opens a new repository reader. The caller must dispose the returned
            // DataReader to dispose that reader.
            return new DataReader(_dataRepository.DataAccess.GetReader(filter, headerOnly, false));
        }

        public long GetDataCount(DataFilter filter)
        {
            return _dataRepository.DataAccess.GetDataCount(filter, false);
        }

        public IDataWriter GetWriter()
        {
            // Every call wraps the same writer. Disposing any returned DataWriter therefore
            // disposes the writer that all wrappers and reintegration share.
            return new DataWriter(_hdfDataWriter);
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;

                // Only reintegration is stopped here. The shared writer is not disposed.
                _hdfDataWriter.StopBufferedFilesReintegration();
            }
        }
    }

    internal class DataReader : IDataReader
    {
        private readonly IHdfDataReader m_dataReader;

        public IEnumerable<DecimationInformation> DecimationInformation
        {
            get { return m_dataReader.DecimationInformation; }
        }

        public DataReader(IHdfDataReader dataReader)
        {
            m_dataReader = dataReader;
        }

        public bool TryRead(out ILantariaDataItem dataItem)
        {
            return m_dataReader.TryRead(out dataItem);
        }

        public void Dispose()
        {
            m_dataReader.Dispose();
        }
    }

    internal class DataWriter : IDataWriter
    {
        private readonly IHdfDataWriter m_dataWriter;

        public DataWriter(IHdfDataWriter dataWriter)
        {
            m_dataWriter = dataWriter;
        }

        public void Write(ILantariaDataItem item)
        {
            m_dataWriter.Write(item);
        }

        public void PreLogData(ILantariaDataItem dataItem, int bufferId)
        {
            // Pre-logged items go into the writer's buffer with the given id instead of being
            // written directly.
            m_dataWriter.BufferizeData(dataItem, bufferId);
        }

        public void Dispose()
        {
            m_dataWriter.Dispose();
        }
    }
}
