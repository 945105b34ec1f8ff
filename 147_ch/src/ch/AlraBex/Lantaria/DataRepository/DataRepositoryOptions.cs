using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Access options passed to repository factories, which can also be persisted through the
	/// element definition below.
	/// </summary>
	public class DataRepositoryOptions : IDefinedObject, IDefinitionCapableObject
	{
    /// <summary>
    /// The element is stored under the name "DataRepository". Each property is bound by its own
    /// name, so renaming a property changes the persisted key.
    /// </summary>
    public static readonly PersistedElementDefinition<DataRepositoryOptions> PersistanceDefinition =
      new PersistedElementDefinition<DataRepositoryOptions>(
        "DataRepository",
        new IPropertyDefinition<DataRepositoryOptions>[] {
          new ObjectDefinition<DataRepositoryOptions, bool>(nameof(FileCompressed), n => n.FileCompressed, (n, v) => n.FileCompressed = v, true),
          new ObjectDefinition<DataRepositoryOptions, bool>(nameof(MetaDataOnlyAccess), n => n.MetaDataOnlyAccess, (n, v) => n.MetaDataOnlyAccess = v, true),
          new ObjectDefinition<DataRepositoryOptions, string>(nameof(TemporaryFilesLocation), n => n.TemporaryFilesLocation, (n, v) => n.TemporaryFilesLocation = v, true),
          new ObjectDefinition<DataRepositoryOptions, bool>(nameof(UseCacheForMostRecentFiles), n => n.UseCacheForMostRecentFiles, (n, v) => n.UseCacheForMostRecentFiles = v, true),
          new ObjectDefinition<DataRepositoryOptions, bool>(nameof(UseWriteCache), n => n.UseWriteCache, (n, v) => n.UseWriteCache = v, true),
          new ObjectDefinition<DataRepositoryOptions, TimeSpan>(nameof(CacheTimeout), n => n.CacheTimeout, (n, v) => n.CacheTimeout = v, true),
          },
        () => new DataRepositoryOptions());

    /// <summary>
    /// Lets generic persistence code reach the static definition through an instance.
    /// </summary>
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Gets or sets a value indicating whether each file of the data repository has to be compressed (gzip).
    /// </summary>
    /// <value><see langword="true" /> to indicate that each file has to be compressed; otherwise, <see langword="false" />.</value>
    public bool FileCompressed { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the big data part, which is spread across many files, are inaccessible.
    /// By default (<c>false</c>) all files are readable, even the ones containing actual data. This has the drawback
    /// of locking, synchronization overhead, derived accesses, allocation of file handles, and backup overhead.
    ///
    /// If this flag is set, access to recorded data are denied which leads to better performance and less locks.
    /// </summary>
    /// <value><c>true</c> to restrict data access to the big data files; <c>false</c>, otherwise.</value>
    public bool MetaDataOnlyAccess { get; set; }

    /// <summary>
    /// Instead of storing temporary files for uncompressed data repository to the folder where the start file is
    /// located, one can specify a location directly; e.g., a RAM disk.
    /// </summary>
    /// <value>The full path to a temporary folder where to store the intermediate compressed or uncompressed files of a data repository.</value>
    public string TemporaryFilesLocation { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the file access should be optimized towards quick writing if data are
    /// written at the end of the data repository increasingly and sequentially and if a new data file is opened.
    /// In this case up to 100 files are cached depending on <see cref="CacheTimeout"/> and the amount of data files.
    /// </summary>
    /// <value><see langword="true"/> to indicate incrementally increasing data writing; <see langword="false"/>, otherwise.</value>
    public bool UseCacheForMostRecentFiles { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether <see cref="IDataRepositoryWriter"/> are immediately applied to the file
    /// or whether they are buffered in memory before adding it to the repository.
    /// </summary>
    /// <value><c>true if using write cache</c>; otherwise, <c>false</c>.</value>
    public bool UseWriteCache { get; set; }

    /// <summary>
    /// Gets or sets the cache timeout of cached data and stream from files.
    /// </summary>
    /// <value>The cache timeout.</value>
    public TimeSpan CacheTimeout { get; set; }
	}
}
