using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Provides information about a specific data repository.
    /// </summary>
    public interface IDataRepositoryIdentifier
    {
        /// <summary>
        /// The kind of repository, which matches the factory's DataRepositoryType that opens it.
        /// StartFilePath, not this value, is what tells apart repositories opened at the same time.
        /// </summary>
        DataRepositoryType Type { get; }

        /// <summary>
        /// The path to the <see cref="IDataRepository"/>, should be unique amongst
        /// all the opened <see cref="IDataRepository"/>s.
        /// </summary>
        string StartFilePath { get; }

        /// <summary>
        /// Identifier of the <see cref="IDataRepository"/> or the channel
        /// that is supported by this repository.
        /// </summary>
        string DataRepositoryName { get; }

        /// <summary>
        /// Name of the data source.
        /// </summary>
        string DataSourceName { get; }

        /// <summary>
        /// The <see cref="IDataRepository"/> icon to denote it in a graphics user interface for example
        /// </summary>
        Image Icon { get; }
    }
}
