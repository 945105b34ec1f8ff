/*
 * Maps a node's IsDisabled to IsActive the same way as the compact view model. The setter writes
 * straight to the node with no undo transaction, unlike ConfigurationNodeMainPropertiesViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public class ConfigurationNodeMainPropertiesOneColumnViewModel : LantariaViewModelWithDependencies<IConfigurationNode>
    {
        public override IConfigurationNode Model
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue<IConfigurationNode>(value);
        }
        
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IConfigurationNode.IsDisabled))]
        public bool IsActive
        {
            // For example, IsDisabled true reads false, IsDisabled false reads true, and no Model
            // reads false. Setting true writes IsDisabled = false.
            get => Model?.IsDisabled == false;
            set
            {
                if (Model != null)
                {
                    Model.IsDisabled = !value;
                }
            }
        }
    }
}
