namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    public class HdaDataRepositoryComponentLoader : IDataRepositoryComponentLoader
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Called when the assembly has been loaded. Registers a new factory for the Hda-Storage-Type.
        /// </summary>
        public void Initialize()
        {
            // Makes the Hda storage type available to the host through the shared singleton
            // factory.
            DataRepositoryProvider.RegisterDataRepositoryFactory(HdaDataRepositoryFactory.Instance);
        }

        #endregion
    }
}
