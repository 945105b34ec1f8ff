/*
 * Routes each hydro data item to a writer chosen by its hydro data type. All writers are built
 * once in the constructor over the one connection passed in. Write checks the item, picks the
 * matching writer and handles errors: SQL Anywhere exceptions are wrapped, and the layer's own
 * exceptions pass through. Any other error is logged and wrapped. Close and Dispose close every
 * writer in the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    /// <summary>
    /// Defines class that manages the data writing relative to LANTARIA hydro data items
    /// </summary>
    internal class HydroDatabaseSubDataWriter : IDatabaseSubDataWriter, IDisposable
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroDatabaseSubDataWriter"/> class.
        /// </summary>
        internal HydroDatabaseSubDataWriter(IDbConnection connection)
        {
            // The check runs before InitializeWriters, so no writer is ever built over a null
            // connection.
            if (connection == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(746));
            }

            m_dataWriters = InitializeWriters(connection);
        }
        #endregion

        #region IDatabaseSubDataWriter Members

        public void Write(ILantariaDataItem item, bool useBulk)
        {
            HydroDataItem hydroDataItem = item as HydroDataItem;
            // Both a null item and an item of another class fail here with the same
            // ArgumentNullException.
            if (hydroDataItem == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(759));
            }

            // Only the six types mapped in InitializeWriters are accepted; any other type is
            // rejected before a writer is touched.
            if (!m_dataWriters.ContainsKey(hydroDataItem.HydroDataType))
            {
                throw new NotSupportedException(global::StringTable.Get(762));
            }

            try
            {
                // The original item is passed on, and each writer receives the same object that
                // was cast above.
                m_dataWriters[hydroDataItem.HydroDataType].Write(item, useBulk);
            }
            catch (SAException saEx)
            {
                throw DatabaseAccessUtilities.WrapException(saEx);
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable is true are rethrown unchanged, before the
                // logging and wrapping below.
                if (e.IsUnwrappable())
                {
                    throw;
                }

                // These already have the kind callers get from this layer, so they are rethrown as
                // they are, without logging.
                if (e is LantariaDataAccessLayerException || e is NotSupportedException)
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(global::StringTable.Get(667), e);
            }
        }

        public void Close()
        {
            foreach (KeyValuePair<HydroDataType, HydroDataWriter> pair in m_dataWriters)
            {
                pair.Value.Close();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposing does nothing beyond Close.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Each writer gets the same connection, and ScalarData is the one type served by the base
        /// writer.
        /// </summary>
        private Dictionary<HydroDataType, HydroDataWriter> InitializeWriters(IDbConnection connection)
        {
            return new Dictionary<HydroDataType, HydroDataWriter>
            {
                {HydroDataType.PoleData, new HydroStandardDataWriter(connection)},
                {HydroDataType.ScalarData, new HydroBaseDataWriter(connection)},
                {HydroDataType.Waveform, new HydroWaveformDataWriter(connection)},
                {HydroDataType.RotorData, new HydroRotorDataWriter(connection)},
                {HydroDataType.LayerRotorData, new HydroLayerRotorDataWriter(connection)},
                {HydroDataType.StatorShapeWaveform, new HydroStatorShapeWaveformDataWriter(connection)},
            };
        }

        #endregion

        /// <summary>
        /// Filled only by the constructor, so its keys fix which hydro data types Write accepts.
        /// </summary>
        private readonly Dictionary<HydroDataType, HydroDataWriter> m_dataWriters;
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(331));
    }
}
