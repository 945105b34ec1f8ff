using System.IO;

namespace ch.AlraBex.Lantaria.SystemManagement
{
    public class ServerCreationInfo
    {
        private const string DATA_REPOSITORY_FILE_EXTENSION = ".vshdf";

        public string Folder { get; }

        public string InstanceName { get; }

        public bool OverwriteServerDataRepository { get; }

        public string DataRepositoryFileName => Path.ChangeExtension(InstanceName, DATA_REPOSITORY_FILE_EXTENSION);

        public ServerCreationInfo(string folder, string instanceName, bool overwriteServerDataRepository)
        {
            Folder = folder;
            InstanceName = instanceName;
            OverwriteServerDataRepository = overwriteServerDataRepository;
        }
    }
}
