/*
 * Routes each data item to one of three per-type writers that share the one database connection,
 * and counts each successful write on a matching performance counter. The constructor builds all
 * writers and counters up front. Write picks a writer by the item's DataType. Close, which Dispose
 * forwards to, releases the writers and then the counters. Failures other than
 * LantariaDataAccessLayerException and exceptions ExceptionHelper reports as unwrappable are
 * logged and rewrapped as LantariaDataAccessLayerException; Write also lets NotSupportedException
 * through unwrapped.
 */
using System;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
// Writes data items to the database
internal class CmDatabaseSubDataWriter : IDatabaseSubDataWriter, IDisposable
{
    #region Private fields
    private static readonly Logger _logger = LoggerProvider.GetLogger("CmDatabaseSubDataWriter");
    /// <summary>
    /// All three writers are built on the same connection passed to the constructor.
    /// </summary>
    private readonly CmSpectrumWriter m_spectrumWriter;
    private readonly CmScalarDataWriter m_scalarWriter;
    private readonly CmFrequencyLineDataWriter m_frequencyLineWriter;
    #endregion

    #region PerformanceCounter section

    /// <summary>
    /// One counter per writer; each is incremented only after its writer's Write returns without
    /// throwing, so failed writes are not counted.
    /// </summary>
    private readonly IPerformanceCounter m_spectrumDataItemWrittenPerSecond;
    private readonly IPerformanceCounter m_scalarDataItemWrittenPerSecond;
    private readonly IPerformanceCounter m_frequencyLineDataItemWrittenPerSecond;

    #endregion

    #region Constructor
    public CmDatabaseSubDataWriter(IDbConnection connection)
    {
        // Checked before the try block so a null argument reaches the caller as
        // ArgumentNullException rather than being logged and wrapped.
        if (connection == null)
            throw new ArgumentNullException(nameof(connection));

        // Construction failures other than LantariaDataAccessLayerException and unwrappable exceptions
        // are logged and wrapped, so callers see a single exception type.
        try
        {
            m_spectrumWriter = new CmSpectrumWriter(connection);
            m_scalarWriter = new CmScalarDataWriter(connection);
            m_frequencyLineWriter = new CmFrequencyLineDataWriter(connection);
            m_spectrumDataItemWrittenPerSecond = CmPerformanceCounters.CounterCreator.CreateCounterInstance(
                "Spectrum data items written per second", string.Format("Cm {0}", CmPerformanceCounters.CounterInstanceName));
            m_scalarDataItemWrittenPerSecond = CmPerformanceCounters.CounterCreator.CreateCounterInstance(
                "Spectrum data items written per second", string.Format("Cm {0}", CmPerformanceCounters.CounterInstanceName));
            m_frequencyLineDataItemWrittenPerSecond = CmPerformanceCounters.CounterCreator.CreateCounterInstance(
                "Spectrum data items written per second", string.Format("Cm {0}", CmPerformanceCounters.CounterInstanceName));
        }
        catch (LantariaDataAccessLayerException)
        {
            // Rethrown unchanged so an exception already of this type is not wrapped a second
            // time.
            throw;
        }
        catch (Exception ex) when (!ExceptionHelper.IsUnwrappable(ex))
        {
            _logger.Error(ex);
            throw new LantariaDataAccessLayerException("An unexpected error occurred", ex);
        }
    }
    #endregion

    #region IDatabaseSubDataWriter Members

    /// <summary>
    /// Releases the three writers first and the three counters after them, checking each one for
    /// null separately.
    /// </summary>
    public void Close()
    {
        if (m_spectrumWriter != null)
        {
            m_spectrumWriter.Close();
        }
        if (m_scalarWriter != null)
        {
            m_scalarWriter.Close();
        }
        if (m_frequencyLineWriter != null)
        {
            m_frequencyLineWriter.Close();
        }
        if (m_spectrumDataItemWrittenPerSecond != null)
            m_spectrumDataItemWrittenPerSecond.Dispose();
        if (m_scalarDataItemWrittenPerSecond != null)
            m_scalarDataItemWrittenPerSecond.Dispose();
        if (m_frequencyLineDataItemWrittenPerSecond != null)
            m_frequencyLineDataItemWrittenPerSecond.Dispose();
    }


    ///<summary>
    /// Writes a data item to the database.
    ///</summary>
    ///<param name="item">The data item to write.</param>
    ///<exception cref="LantariaDataAccessLayerException">An unexpected error occurred.</exception>
    public void Write(ILantariaDataItem item, bool useBulk)
    {
        // Checked outside the try block so the ArgumentNullException is not wrapped.
        if (item == null)
            throw new ArgumentNullException(nameof(item));

        try
        {
            // Dispatch follows the DataType property, not the runtime class. An item that reports
            // Scalar but is a CmSpectrumDataItem fails the cast, and the handler below turns that
            // into NotSupportedException; an InvalidCastException raised inside a writer is
            // converted the same way.
            if(item.DataType == DataType.Spectrum)
            {
                m_spectrumWriter.Write((CmSpectrumDataItem)item, useBulk);
                m_spectrumDataItemWrittenPerSecond.Increment();
            }
            else if(item.DataType == DataType.Scalar)
            {
                m_scalarWriter.Write((CmScalarDataItem)item, useBulk);
                m_scalarDataItemWrittenPerSecond.Increment();
            }
            else if(item.DataType == DataType.FrequencyLine)
            {
                m_frequencyLineWriter.Write((CmFrequencyLineDataItem)item, useBulk);
                m_frequencyLineDataItemWrittenPerSecond.Increment();
            }
            else
            {
                throw new NotSupportedException("Data item type is not supported");
            }
        }
        catch (InvalidCastException)
        {
            throw new NotSupportedException("Data item type is not supported");
        }
        catch (NotSupportedException)
        {
            // Comes before the general handler, so an unsupported type from the else branch or
            // from a writer reaches the caller unwrapped instead of being logged and wrapped.
            throw;
        }
        catch (LantariaDataAccessLayerException)
        {
            throw;
        }
        catch (Exception ex) when (!ExceptionHelper.IsUnwrappable(ex))
        {
            // Unwrappable exceptions skip this handler and propagate as they are; all others are
            // logged once here and then wrapped.
            _logger.Error(ex);
            throw new LantariaDataAccessLayerException("An unexpected error occurred", ex);
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        Close();
    }

    #endregion
}
