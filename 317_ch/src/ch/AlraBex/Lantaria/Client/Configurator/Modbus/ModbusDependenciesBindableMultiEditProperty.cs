/*
 * Responds to view edits on a Modbus data entity. When the edited property is PhysicalQuantity,
 * Unit is reset to DefaultUnit and the node is pulsed through Binder.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus
{
    public class ModbusDependenciesBindableMultiEditProperty : BindableMultiEditProperty
    {
        public ModbusDependenciesBindableMultiEditProperty(LantariaConfiguratorPropertyDescriptor descriptor,
            IConfigurationNode configurationNode) : base(descriptor, configurationNode)
        {
        }


        protected override void OnValueChangedFromView()
        {
            // The comparison is by exact type, so subclasses of ModbusDataEntity are not reset.
            if (ConfigurationNode.GetType() == typeof(ModbusDataEntity))
            {
                var dataEntity = (ModbusDataEntity) ConfigurationNode;


                // Edits to any other property leave Unit unchanged.
                if (Descriptor.Name == nameof(ModbusDataEntity.PhysicalQuantity))
                {
                    dataEntity.Unit = dataEntity.DefaultUnit;
                    Binder.PulseAll(ConfigurationNode);
                }
            }
        }
    }
}
