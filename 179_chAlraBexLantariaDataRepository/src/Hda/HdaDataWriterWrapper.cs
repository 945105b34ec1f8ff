using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// HdaDataWriterWrapper
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.DataRepository.Hda.IHdaDataWriter" />
    /// <seealso cref="ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.IHdDataWriter" />
    internal class HdaDataWriterWrapper : IHdaDataWriter
    {
        // Notes: Because we do cache HdDataWriter within our DataRepository layer, we cannot simply forward dispose to underlying object. This class wraps the functionalities but does not support
        //        the IDisposable anymore.

        readonly HdaDataWriter m_baseWriter;

        /// <summary>
        /// Returns true, when this object is already disposed, false otherwise.
        /// </summary>
        public bool IsDisposed => m_baseWriter.IsDisposed;

        /// <summary>
        /// HdaDataWriterWrapper
        /// </summary>
        /// <param name="baseWriter"></param>
        public HdaDataWriterWrapper(HdaDataWriter baseWriter)
        {
            if (baseWriter == null)
            {
                throw new ArgumentNullException(nameof(baseWriter));
            }

            m_baseWriter = baseWriter;
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="dataItem"></param>
        public void Write(ILantariaDataItem dataItem)
        {
            // Writes go to the shared cached writer, so once the access object has been disposed,
            // later calls act on a disposed writer.
            m_baseWriter.Write(dataItem);
        }

        /// <summary>
        /// CreateDataFile
        /// </summary>
        /// <param name="dataEntity"></param>
        /// <param name="createVariableSizeDataFile"></param>
        /// <param name="headerAdditionalPartWriter"></param>
        public IHdDataFileWriter CreateDataFile(IDataEntity dataEntity, bool createVariableSizeDataFile, Action<BinaryWriter, IDataEntity> headerAdditionalPartWriter)
        {
            // The file writer returned comes from the shared writer, so it is tied to the cached
            // instance and not to this wrapper.
            return m_baseWriter.CreateDataFile(dataEntity, createVariableSizeDataFile, headerAdditionalPartWriter);
        }


        /// <summary>
        /// SetMappingInformation -> used to manual set of file mapping information, as example for conversion tool
        /// </summary>
        /// <param name="fileWriter"></param>
        /// <param name="timeStamp"></param>
        public void SetMappingInformation(IHdDataFileWriter fileWriter, DateTime timeStamp)
        {
            // Goes straight to the shared writer; a mapping set through one wrapper is visible to
            // all wrappers of that writer.
            m_baseWriter.SetMappingInformation(fileWriter, timeStamp);
        }

        /// <summary>
        /// CloseOpenedDataFiles
        /// </summary>
        public void CloseOpenedDataFiles()
        {
            m_baseWriter.CloseOpenedDataFiles();
        }

        #region IDisposable Pattern

        /// <summary>
        /// This object do not support IDisposable interface anymore. For cleaning up wrapped objects, please dispose only the source object of this interface.
        /// </summary>
        public void Dispose()
        {
            // Notes: We do not support IDisposable interface as we cannot simply forward calls to underlying objects because of our cache. This object do only
            //        forward calls to the IHdDataWriter member functions.
        }

        #endregion
    }
}
