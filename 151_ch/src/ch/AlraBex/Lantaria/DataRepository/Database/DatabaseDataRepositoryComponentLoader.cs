namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    public class DatabaseDataRepositoryComponentLoader : IDataRepositoryComponentLoader
    {
        public void Initialize()
        {
            DataRepositoryProvider.RegisterDataRepositoryFactory(DatabaseDataRepositoryFactory.Instance);
        }
    }
}
