/*
 * Declares a disposable writer that creates data files per entity, records a mapping timestamp for
 * each file writer and closes the files it has open; IsDisposed lets callers check it before use.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess
{
    public interface IHdDataWriter : IDataWriter, IDisposable
    {
        bool IsDisposed { get; }

        /// <summary>
        /// Create a data file for the provided entity.
        /// </summary>
        IHdDataFileWriter CreateDataFile(IDataEntity dataEntity, bool createVariableSizeDataFile, Action<BinaryWriter, IDataEntity> headerAdditionalPartWriter);

        void SetMappingInformation(IHdDataFileWriter fileWriter, DateTime timeStamp);
        void CloseOpenedDataFiles();
    }
}
