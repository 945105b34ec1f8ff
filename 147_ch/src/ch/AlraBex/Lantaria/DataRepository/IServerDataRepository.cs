namespace ch.AlraBex.Lantaria.DataRepository
{
    public interface IServerDataRepository : IDataRepository
    {
    }
}
