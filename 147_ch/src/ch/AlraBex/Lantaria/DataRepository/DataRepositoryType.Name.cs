namespace ch.AlraBex.Lantaria.DataRepository
{
  public sealed partial class DataRepositoryType
  {
    public string Name => m_systemName;
  }
}
