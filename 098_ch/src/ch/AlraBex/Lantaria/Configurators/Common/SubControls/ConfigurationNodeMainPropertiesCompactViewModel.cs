/*
 * Exposes a configuration node's disabled flag, inverted, as IsActive for the compact control;
 * Model is stored through the base class's GetValue and SetValue.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public class ConfigurationNodeMainPropertiesCompactViewModel : LantariaViewModelWithDependencies<IConfigurationNode>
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
            // With no Model, null == false is false, so the control shows as inactive and the
            // setter does nothing.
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
