/*
 * Routes each DMS data item to the writer for its data type and counts successful writes in
 * performance counters. The constructor builds one writer per supported type over one shared
 * connection, plus four counters, all held until Close. Write picks the writer by the DataType
 * property, casts the item to the matching DMS item class, and bumps the counter for that group
 * only after the writer returns. Driver and unexpected errors are turned into data access layer
 * exceptions on the way out, and Close or Dispose shuts the writers and then disposes the
 * counters.
 */
using System;
using System.Data;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
    /// <summary>
    ///   Provides all the methods to write LANTARIA data items in the DMS database.
    /// </summary>
    internal class DmsDatabaseWriter : IDatabaseSubDataWriter
    {
        /// <summary>
        /// Shared by all instances; used only to log unexpected exceptions before Write wraps them.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(DmsDatabaseWriter));

        private readonly DmsScalarDataWriter m_scalarWriter;
        private readonly DmsVectorWriter m_vectorWriter;
        private readonly DmsFrequencyLineWriter m_frequencyLineWriter;
        private readonly DmsPhasorWriter m_phasorWriter;
        private readonly DmsWaveformWriter m_waveformWriter;
        private readonly DmsSpectrumWriter m_spectrumWriter;
        private readonly DmsOrbitWriter m_orbitWriter;
        /// <summary>
        /// Four counters serve seven item types: scalar, vector, frequency line and phasor items
        /// all increment the extracted counter, while waveform, spectrum and orbit items each have
        /// their own.
        /// </summary>
        private readonly IPerformanceCounter m_waveformDataItemWrittenPerSecond;
        private readonly IPerformanceCounter m_spectrumDataItemWrittenPerSecond;
        private readonly IPerformanceCounter m_extractedDataItemWrittenPerSecond;
        private readonly IPerformanceCounter m_orbitDataItemWrittenPerSecond;

        /// <summary>
        ///   Initializes a new instance of the <see cref="DmsDatabaseWriter"/> class.
        /// </summary>
        /// <param name = "connection">The connection to the DMS database.</param>
        /// <param name = "activeConfiguration">The configuration to use.</param>
        internal DmsDatabaseWriter(IDbConnection connection, LantariaConfiguration activeConfiguration)
        {
            // Only the connection is checked; activeConfiguration reaches the waveform writer
            // without a null check.
            if (connection == null)
            {
                throw new ArgumentNullException(@"connection");
            }

            // All seven writers receive the same connection object.
            m_scalarWriter = new DmsScalarDataWriter(connection);
            m_vectorWriter = new DmsVectorWriter(connection);
            m_frequencyLineWriter = new DmsFrequencyLineWriter(connection);
            m_phasorWriter = new DmsPhasorWriter(connection);
            m_waveformWriter = new DmsWaveformWriter(connection, activeConfiguration);
            m_spectrumWriter = new DmsSpectrumWriter(connection);
            // The orbit writer is handed the waveform writer built two lines above, so that one
            // must be constructed first.
            m_orbitWriter = new DmsOrbitWriter(connection,m_waveformWriter);

            // Each counter instance name is the shared DMS instance name followed by a fixed
            // label, so an instance name X gives "X: Written waveform data items per second".
            m_waveformDataItemWrittenPerSecond = DmsPerformanceCounters.CounterCreator.CreateCounterInstance(DmsPerformanceCounters.PerformanceCounterCategory,
                                                                        string.Format(@"{0}: Written waveform data items per second",
                                                                                      DmsPerformanceCounters.CounterInstanceName));
            m_spectrumDataItemWrittenPerSecond = DmsPerformanceCounters.CounterCreator.CreateCounterInstance(DmsPerformanceCounters.PerformanceCounterCategory,
                                                                        string.Format(@"{0}: Written spectrum data items per second",
                                                                                      DmsPerformanceCounters.CounterInstanceName));
            m_extractedDataItemWrittenPerSecond = DmsPerformanceCounters.CounterCreator.CreateCounterInstance(DmsPerformanceCounters.PerformanceCounterCategory,
                                                                        string.Format(@"{0}: Written extracted data items per second",
                                                                                      DmsPerformanceCounters.CounterInstanceName));
            m_orbitDataItemWrittenPerSecond = DmsPerformanceCounters.CounterCreator.CreateCounterInstance(DmsPerformanceCounters.PerformanceCounterCategory,
                                                                        string.Format(@"{0}: Orbit ms per second",
                                                                                      DmsPerformanceCounters.CounterInstanceName));
        }

        /// <summary>
        ///   Writes the specified item.
        /// </summary>
        /// <param name = "item">The item to write.</param>
        /// <param name="useBulk">If set to <c>True</c> will use bulk insert.</param>
        public void Write(ILantariaDataItem item, bool useBulk)
        {
            if (item == null)
            {
                throw new ArgumentNullException(@"item");
            }
            
            try
            {
                // Dispatch goes by the DataType property, and the cast that follows must agree
                // with it: an item whose DataType is Scalar but whose class is not
                // DmsScalarDataItem fails with an InvalidCastException, which reaches the general
                // catch below.
                if (item.DataType == DataType.Scalar)
                {
                    m_scalarWriter.Write((Lantaria.Data.Dms.DmsScalarDataItem)item, useBulk);
                    // The counter moves only when the writer returns without throwing; for the
                    // frequency line and phasor writers in bulk mode, that counts a row added to
                    // their buffer.
                    m_extractedDataItemWrittenPerSecond.Increment();
                }
                else if (item.DataType == DataType.Vector)
                {
                    m_vectorWriter.Write((Lantaria.Data.Dms.DmsVectorDataItem)item, useBulk);
                    m_extractedDataItemWrittenPerSecond.Increment();
                }
                else if (item.DataType == DataType.FrequencyLine)
                {
                    m_frequencyLineWriter.Write((Lantaria.Data.Dms.DmsFrequencyLineDataItem)item, useBulk);
                    m_extractedDataItemWrittenPerSecond.Increment();
                }
                else if (item.DataType == DataType.Phasor)
                {
                    m_phasorWriter.Write((Lantaria.Data.Dms.DmsPhasorDataItem)item, useBulk);
                    m_extractedDataItemWrittenPerSecond.Increment();
                }
                else if (item.DataType == DataType.Waveform)
                {
                    m_waveformWriter.Write((Lantaria.Data.Dms.DmsWaveformDataItem)item, useBulk);
                    m_waveformDataItemWrittenPerSecond.Increment();
                }
                else if (item.DataType == DataType.Spectrum)
                {
                    m_spectrumWriter.Write((Lantaria.Data.Dms.DmsSpectrumDataItem)item, useBulk);
                    m_spectrumDataItemWrittenPerSecond.Increment();
                }
                else if (item.DataType == DataType.Orbit)
                {
                    m_orbitWriter.Write((Lantaria.Data.Dms.DmsOrbitDataItem)item, useBulk);
                    m_orbitDataItemWrittenPerSecond.Increment();
                }
                else
                {
                    // Any other DataType value ends here; the check in the general catch lets this
                    // NotSupportedException leave unchanged.
                    throw new NotSupportedException(@"Specified type of item not supported");
                }
            }
            catch (SAException ex)
            {
                // SQL Anywhere driver errors are not logged here; they leave as whatever
                // DatabaseAccessUtilities.WrapException builds from them.
                throw DatabaseAccessUtilities.WrapException(ex);
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHelper reports as unwrappable are rethrown as they are,
                // and the bare throw keeps their stack trace.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                // Without this check, the NotSupportedException thrown above and data access layer
                // exceptions raised by the writers would be logged and wrapped a second time.
                if (ex is LantariaDataAccessLayerException || ex is NotSupportedException)
                {
                    throw;
                }

                // Anything left, which can include a failed cast, is logged and then wrapped with
                // the original as the inner exception.
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException(@"An internal error has occured", ex);
            }
        }

        /// <summary>
        /// Closes the seven writers in construction order, then disposes the four counters; no
        /// field is reset, so a second call repeats these calls on the same objects.
        /// </summary>
        public void Close()
        {
            if (m_scalarWriter != null)
            {
                m_scalarWriter.Close();
            }

            if (m_vectorWriter != null)
            {
                m_vectorWriter.Close();
            }

            if (m_frequencyLineWriter != null)
            {
                m_frequencyLineWriter.Close();
            }

            if (m_phasorWriter != null)
            {
                m_phasorWriter.Close();
            }

            if (m_waveformWriter != null)
            {
                m_waveformWriter.Close();
            }

            if (m_spectrumWriter != null)
            {
                m_spectrumWriter.Close();
            }

            if (m_orbitWriter != null)
            {
                m_orbitWriter.Close();
            }

            if (m_waveformDataItemWrittenPerSecond != null)
            {
                m_waveformDataItemWrittenPerSecond.Dispose();
            }

            if (m_spectrumDataItemWrittenPerSecond != null)
            {
                m_spectrumDataItemWrittenPerSecond.Dispose();
            }

            if (m_extractedDataItemWrittenPerSecond != null)
            {
                m_extractedDataItemWrittenPerSecond.Dispose();
            }

            if (m_orbitDataItemWrittenPerSecond != null)
            {
                m_orbitDataItemWrittenPerSecond.Dispose();
            }
        }

        /// <summary>
        /// Disposing does exactly what Close does, so a using block closes every writer and
        /// disposes every counter.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
