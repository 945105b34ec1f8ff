/*
 * After an edit made in the view, resets an OPC data entity's unit when one particular property
 * changes. If the edited node is exactly an OpcDataEntity and the descriptor's name equals
 * string-table entry 4987, Unit is set back to DefaultUnit and bindings on the node are pulsed so
 * views show the new unit.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Controls.Binding;


namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
	public class OpcDependenciesBindableMultiEditProperty : BindableMultiEditProperty
    {
		public OpcDependenciesBindableMultiEditProperty(LantariaConfiguratorPropertyDescriptor descriptor, IConfigurationNode configurationNode) : base(descriptor, configurationNode)
		{
		}

        protected override void OnValueChangedFromView()
        {
            // The exact type is compared, so subclasses of OpcDataEntity do not reach this branch.
            if (ConfigurationNode.GetType() == typeof (OpcDataEntity))
            {
                OpcDataEntity opcDataEntity = (OpcDataEntity) ConfigurationNode;
                if (Descriptor.Name == StringTable.Get(4987))
                {
                    opcDataEntity.Unit = opcDataEntity.DefaultUnit;
                    Binder.PulseAll(ConfigurationNode);
                }
            }
        }
    }
}
