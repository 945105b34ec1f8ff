namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Provides mechanisms to access a specific type of <see cref="IDataRepository"/>.
    /// </summary>
    public interface IDataRepositoryFactory
    {
        /// <summary>
        /// Gets the type of the data repository to which this factory gives access to.
        /// </summary>
        DataRepositoryType DataRepositoryType { get; }

        /// <summary>
        /// Gets the data repository instance corresponding to the given <see cref="IDataRepositoryIdentifier.StartFilePath"/>.
        /// </summary>
        /// <remarks>
        /// If the data repository instance is already opened, returns it rather than opening it a second time
        /// 
        /// Return the data repository and the result of the opening operation.
        /// <para>
        /// The call to this method always succeeded and never returns a null data repository, even
        /// if the given <see cref="IDataRepositoryIdentifier.StartFilePath"/> is not a true persisted data repository file for example.
        /// </para>
        /// </remarks>
        void GetDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions, out IDataRepository dataRepository);

        /// <summary>
        /// Creates a new data repository instance corresponding to the
        /// <see cref="IDataRepositoryIdentifier.StartFilePath"/>.
        /// </summary>
        /// <remarks>
        /// Create (and open if <paramref name="dataRepositoryOptions"/> specifies so) the data repository instance
        /// but does not reference keeps a reference it.
        /// </remarks>
        IDataRepository CreateDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions);
    }
}
