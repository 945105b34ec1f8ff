namespace ch.AlraBex.Lantaria.Client.Winform;

public partial class ProjectManager
{
    public void Save()
    {
        SaveStreamToPackage(_coreManager.SaveProject, CORE_PROJECT_FILENAME);
        SaveConfigurationToPackage();
        SaveStreamToPackage(SaveVersion, VERSIONS_FILENAME);
        Saved = true;
    }
}
