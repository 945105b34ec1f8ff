namespace ch.AlraBex.Lantaria.Client.Mimic.Core;

using ch.AlraBex.Lantaria.Common.Configuration;

public partial class CoreProject
{
    private List<ConfigurationTreeModel> _configurationTreeModels;

    /// <summary>
    /// Gets the models of the hardware and machinery configuration trees of the project.
    /// </summary>
    public IEnumerable<ConfigurationTreeModel> ConfigurationTreeModels =>
        _configurationTreeModels ??= new List<ConfigurationTreeModel>
        {
            new ConfigurationTreeModel(ConfigurationView.Hardware, HiddenConfigurationNodeTypes, DefaultNodeTypesForView),
            new ConfigurationTreeModel(ConfigurationView.Machinery, HiddenConfigurationNodeTypes, DefaultNodeTypesForView)
        };
}
