using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Writes the items of one data entity into a sequence of files and rolls over to a new file
    /// when a size limit is reached. The closing and opening events let subscribers see or cancel
    /// the switch between files.
    /// </summary>
    public interface IHdDataFilesWriter : IDisposable
    {
        #region IHdDataWriter closing and opening events

        /// <summary>
        /// Event for when the current file is being closed because a write lock was entered.
        /// </summary>
        event EventHandler<IHdDataFilesWriter, EventArgs<IHdFileMapping, CancelEventArgs>> ClosingFileBecauseEnteredWriteLock;

        /// <summary>
        /// Event for opening a file.
        /// </summary>
        event EventHandler<IHdDataFilesWriter, EventArgs<CancelEventArgs>> OpeningFile;

        /// <summary>
        /// The FileClosed event occurs when what is being currently written goes into another file. The IFileMapping instance is the one being written while the state of
        /// this instance of IFileWriter is the state of the file that just closed.
        /// </summary>
        event EventHandler<IHdDataFilesWriter, EventArgs<IHdFileMapping>> FileClosed;
        #endregion

        /// <summary>
        /// The DataEntityId is the value of the entity being written to files.
        /// </summary>
        Guid DataEntityId { get; }

        /// <summary>
        /// The opened file mapping.
        /// </summary>
        IHdFileMapping CurrentFile { get; }

        /// <summary>
        /// The maximum size a file must have before a new one is opened.
        /// </summary>
        int MaximumStandardFileSizeInBytes { get; set; }

        /// <summary>
        /// The maximum size a file must have before a new one is opened for variable size data.
        /// </summary>
        int MaximumVariableFileSizeInBytes { get; set; }

        /// <summary>
        /// A bool to indicate whether the maximum sizes of a single file are to be maintained.
        /// </summary>
        bool MaximumFileCheckEnabled { get; set; }

        /// <summary>
        /// A dictionary of data types and the requested maximum size in bytes for each standard file of that type.
        /// </summary>
        Dictionary<string, int> MaximumStandardFileSizeInBytesOverridePerType { get; }

        /// <summary>
        /// A dictionary of data types and the requested maximum size in bytes for each variable size file of that type.
        /// </summary>
        Dictionary<string, int> MaximumVariableSizeFileSizeInBytesOverridePerType { get; }

        /// <summary>
        /// Writes an item to the files.
        /// </summary>
        void Write(ILantariaDataItem dataItem);

        /// <summary>
        /// Flush and close the current file mapping.
        /// </summary>
        void CloseFile(IHdFileMapping fileMapping);
    }
}
