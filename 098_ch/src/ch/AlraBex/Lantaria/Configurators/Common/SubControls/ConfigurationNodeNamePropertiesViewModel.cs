/*
 * Exposes a node's auto-naming flag and resets the node to its default name when auto-naming is
 * switched from on to off.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public class ConfigurationNodeNamePropertiesViewModel : LantariaViewModelWithDependencies<IConfigurationNode>
    {
        public override IConfigurationNode Model
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue<IConfigurationNode>(value);
        }
        
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(ISupportAutoNaming.IsAutoNaming))]
        public bool IsAutoNaming
        {
            // With no Model this reads false. The setter reads the old flag before writing the new
            // one, so true to false calls ResetToDefaultName, while any other change leaves the
            // name as it is.
            get => ((ISupportAutoNaming)Model)?.IsAutoNaming ?? false;
            set
            {
                if (Model != null)
                {
                    var doResetToDefaultName = Model.IsAutoNaming;
                    Model.IsAutoNaming = value;
                    
                    if (doResetToDefaultName && !value)
                    {
                        Model.ResetToDefaultName();
                    }
                }
            }
        }
    }
}
