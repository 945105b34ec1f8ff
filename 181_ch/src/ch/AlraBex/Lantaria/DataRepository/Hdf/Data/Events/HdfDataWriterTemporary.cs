/*
 * Wraps an existing HdfDataWriter and passes every write, file-creation, mapping, buffering and
 * reintegration call straight to it with the same arguments. Dispose does nothing, so the wrapped
 * writer stays open after this wrapper is disposed and must be released by whoever supplied it.
 * IsDisposed reports the wrapped writer's state, not the wrapper's own.
 */
using Aethon.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

internal class HdfDataWriterTemporary : IHdfDataWriter
{
    /// <summary>
    /// The writer that every member forwards to; it is supplied by the caller, and this class never
    /// disposes it.
    /// </summary>
    private readonly HdfDataWriter _baseWriter;

    public bool IsDisposed => _baseWriter.IsDisposed;

    public HdfDataWriterTemporary(HdfDataWriter baseWriter)
    {
        // Rejecting null here means none of the forwarding members need their own null checks.
        _baseWriter = baseWriter ?? throw new ArgumentNullException(nameof(baseWriter));
    }

    public void Write(ILantariaDataItem dataItem)
    {
        _baseWriter.Write(dataItem);
    }

    #region IHdDataWriter Members

    public IHdDataFileWriter CreateDataFile(IDataEntity dataEntity, bool createVariableSizeDataFile, Action<BinaryWriter, IDataEntity> headerAdditionalPartWriter)
    {
        return _baseWriter.CreateDataFile(dataEntity, createVariableSizeDataFile, headerAdditionalPartWriter);
    }

    public void SetMappingInformation(IHdDataFileWriter fileWriter, DateTime timeStamp)
    {
        _baseWriter.SetMappingInformation(fileWriter, timeStamp);
    }

    public void CloseOpenedDataFiles()
    {
        _baseWriter.CloseOpenedDataFiles();
    }

    public void BufferizeData(ILantariaDataItem dataItem, int bufferId)
    {
        _baseWriter.BufferizeData(dataItem, bufferId);
    }

    public void StartBufferedFilesReintegration(int activeConfigurationRevision)
    {
        _baseWriter.StartBufferedFilesReintegration(activeConfigurationRevision);
    }

    public void StopBufferedFilesReintegration()
    {
        _baseWriter.StopBufferedFilesReintegration();
    }

    public void FlushBufferizedData()
    {
        _baseWriter.FlushBufferizedData();
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Leaves _baseWriter untouched, so IsDisposed can still return false after this call.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion
}
