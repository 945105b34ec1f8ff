namespace ch.AlraBex.Lantaria.Client.Scope
{
    public interface IScopeWinformComponentLoader
    {
        void Initialize();
    }
}
