namespace ch.AlraBex.Lantaria.Client.Scope
{
    public interface IScopeCoreComponentLoader
    {
        void Initialize();
    }
}
