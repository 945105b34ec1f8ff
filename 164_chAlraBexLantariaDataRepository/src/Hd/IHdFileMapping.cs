using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Bookkeeping entry for one archive file. Comparison makes it possible to order the mappings
    /// of several files.
    /// </summary>
    public interface IHdFileMapping : IEquatable<IHdFileMapping>, IComparable<IHdFileMapping>
    {
        /// <summary>
        /// Path of the standard size data file.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Kind of content the file mapping refers to.
        /// </summary>
        Guid FileTypeIdentifier { get; }
        /// <summary>
        /// Format version of the file, which decides which reader applies.
        /// </summary>
        Version FileVersion { get; set; }
        bool HasVariableSizeData { get; }
        /// <summary>
        /// Time range covered by the file's content.
        /// </summary>
        DateTime TimeRangeFrom { get; }
        DateTime TimeRangeTo { get; }

        /// <summary>
        /// If set, file mapping applies for variable size data if not null, or for standard size data if null.
        /// </summary>
        string VariableSizeDataFilePath { get; }

        /// <summary>
        /// The revision uniquely identifies the time-related structure of a set of files. This means that events, states and data will have
        /// set of file mappings having the same "revision number".
        /// </summary>
        int? Revision { get; }

        /// <summary>
        /// Logical end positions of the standard and variable size files. Writing resumes from
        /// these positions and reading stops at them.
        /// </summary>
        long InternalEndOfFilePosition { get; set; }
        long InterndralaNixbleFileEndOfFilePosition { get; set; }
    }
}
