using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces;

/// <summary>
/// Implementation of the <see cref="ILantariaDataReader"/> interface.
/// It allows to chain many sub-data-readers.
/// It means that once the current sub-data-reader has reached the end of the data stream,
/// data should be read from the next sub-data-reader.
/// </summary>
[UsedImplicitly]
public class HistoricalDataReader : ILantariaDataReaderWithProgress
{
    /// <summary>
    /// The list of sub-data-readers.
    /// *IMPORTANT*: They must be sorted with respect to the <see cref="ILantariaDataItemKey"/> order in which they contain data
    /// items.
    /// </summary>
    private readonly List<ILantariaDataReader> m_subDataReaders;

    /// <summary>
    /// The sub-data-reader from which data is being / will be read from.
    /// </summary>
    private ILantariaDataReader m_currentSubDataReader;

    /// <summary>
    /// The index of the sub-data-reader from which data is being / will be read from.
    /// </summary>
    private int m_currentSubDataReaderIndex;

    /// <summary>
    /// A flag that indicates if the sub-data-readers support progress tracking.
    /// </summary>
    private readonly bool m_supportProgress;

    /// <inheritdoc />
    public event EventHandler<ILantariaDataReaderWithProgress, System.ComponentModel.ProgressChangedEventArgs>? ProgressChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="HistoricalDataReader"/> class.
    /// </summary>
    /// <param name="subDataReaders">The sub-data-readers.</param>
    public HistoricalDataReader(IEnumerable<ILantariaDataReader> subDataReaders)
    {
        if (subDataReaders == null)
        {
            throw new ArgumentNullException(nameof(subDataReaders));
        }

        // Sub-data-readers must already be sorted with respect to the ILantariaDataItemKey order in which they contain data items.
        m_subDataReaders = subDataReaders.ToList();

        // With no sub-readers, m_currentSubDataReader stays null and m_supportProgress stays
        // false. TryRead then returns false, and Dispose only clears the empty list.
        if (!m_subDataReaders.Any())
        {
            // It means there is no data to read at all.
            return;
        }

        m_currentSubDataReaderIndex = 0;
        // Reading starts at the first sub-reader, which holds the lowest keys.
        m_currentSubDataReader = m_subDataReaders[m_currentSubDataReaderIndex];

        // Handle sub-data-readers progress changed event
        IEnumerable<ILantariaDataReaderWithProgress> dataReaderWithProgressList = m_subDataReaders.OfType<ILantariaDataReaderWithProgress>();

        // Progress is only forwarded when every sub-reader supports it. A mix of readers would
        // leave gaps in the overall percentage, so in that case no handler is registered at all.
        if (dataReaderWithProgressList.Count() == m_subDataReaders.Count)
        {
            dataReaderWithProgressList.ForEach(RegisterDataReaderEvents);
            m_supportProgress = true;
        }
    }

    /// <inheritdoc />
    public bool TryRead(out ILantariaDataItem dataItem)
    {
        // The out value stays null on every false return.
        dataItem = null;

        // Null also means the end of the stream was already reached, so later calls return false
        // without touching the sub-readers again.
        if (m_currentSubDataReader == null)
        {
            // Occurs when initialized without any sub-data-readers
            return false;
        }

        if (m_currentSubDataReader.TryRead(out dataItem))
        {
            return true;
        }

        // Stops before the last index so the increment never goes past the end of the list. An
        // empty sub-reader is skipped, and the loop tries the next one in the same call.
        while (m_currentSubDataReaderIndex < (m_subDataReaders.Count - 1))
        {
            // Change the current data reader since we reached the end of the data stream of the current one.
            m_currentSubDataReaderIndex++;
            m_currentSubDataReader = m_subDataReaders[m_currentSubDataReaderIndex];

            if (m_currentSubDataReader.TryRead(out dataItem))
            {
                return true;
            }
        }

        // We reached the end of the data stream of the last sub-data-reader
        // => no more data to read from this historical data reader
        m_currentSubDataReader = null;
        return false;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // After this, TryRead returns false even though the index still holds its last value.
        m_currentSubDataReader = null;

        // The handlers are detached before the sub-readers are disposed, so no progress event can
        // reach this reader from a disposed source.
        if (m_supportProgress)
        {
            // Unregister ProgressChanged event for each sub-data-reader
            m_subDataReaders.OfType<ILantariaDataReaderWithProgress>().ForEach(UnregisterDataReaderEvents);
        }

        m_subDataReaders.ForEach(r => r.Dispose());
        m_subDataReaders.Clear();
    }

    /// <summary>
    /// Notify a change in progress percentage.
    /// </summary>
    /// <param name="progressPercentage">The new progress percentage value.</param>
    private void NotifyProgressChanged(int progressPercentage)
    {
        ProgressChanged?.Invoke(this, new System.ComponentModel.ProgressChangedEventArgs(progressPercentage, null));
    }

    /// <summary>
    /// Registers events of a data reader with the events of this historical data reader.
    /// </summary>
    /// <param name="dataReader">The data reader to register.</param>
    private void RegisterDataReaderEvents(ILantariaDataReaderWithProgress dataReader)
    {
        dataReader.ProgressChanged += OnDataReaderProgressChanged;
    }

    /// <summary>
    /// Unregisters events of a data reader from this historical data reader.
    /// </summary>
    /// <param name="dataReaderWithProgress">The data reader to unregister.</param>
    private void UnregisterDataReaderEvents(ILantariaDataReaderWithProgress dataReaderWithProgress)
    {
        dataReaderWithProgress.ProgressChanged -= OnDataReaderProgressChanged;
    }

    /// <summary>
    /// Handles the <see cref="ILantariaDataReaderWithProgress.ProgressChanged" /> event of a sub-data-reader
    /// and notifies the change in progression.
    /// </summary>
    /// <param name="reader">The data reader that raised the event.</param>
    /// <param name="args">The <see cref="System.ComponentModel.ProgressChangedEventArgs" /> instance containing the event data.</param>
    private void OnDataReaderProgressChanged(ILantariaDataReaderWithProgress reader, System.ComponentModel.ProgressChangedEventArgs args)
    {
        // Progress value is a percentage where 100% is when all the data has been read from all the sub-data-readers

        int totalReaderCount = m_subDataReaders.Count;
        // Worked example: with 4 sub-readers, the current index is 2 and the sub-reader reports
        // 50%. That gives 2*100/4 = 50, plus (100/4)*0.5 = 12.5, so 62.5, which truncates to 62.
        // The result comes from m_currentSubDataReaderIndex, not from the reader that raised the
        // event.
        NotifyProgressChanged((int)((((double)m_currentSubDataReaderIndex * 100) / totalReaderCount) + ((100.0 / totalReaderCount) * (args.ProgressPercentage / 100.0))));
    }
}
