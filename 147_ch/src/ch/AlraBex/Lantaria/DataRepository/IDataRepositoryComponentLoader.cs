namespace ch.AlraBex.Lantaria.DataRepository {
    /// <summary>
    /// Defines a component that contains <see cref="DataRepository"/>' factories.
    /// </summary>
    /// <remarks>
    /// It is used to find <see cref="DataRepository"/>.<br />
    /// When the refresh thread of the UiServices need to look for new <see cref="DataRepository"/>
    /// types that use such a component to probe such implementations.
    /// </remarks>
    public interface IDataRepositoryComponentLoader {
        /// <summary>
        /// Initializes the component.
        /// </summary>
        /// <remarks>
        /// This method must be called after the instantiation of the component.
        /// </remarks>
        void Initialize();
    }
}
