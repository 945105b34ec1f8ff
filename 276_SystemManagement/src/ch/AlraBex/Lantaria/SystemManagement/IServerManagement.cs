namespace ch.AlraBex.Lantaria.SystemManagement
{
    public interface IServerManagement
    {
        string CreateServerStorage(ServerCreationInfo serverCreationInfo);

        void LaunchServer(string configFile);
    }
}
