/*
 * Provides the shared base for Modbus mapping adapter factories, typed by the mappable-item class
 * and register class each factory handles. CanUse checks the runtime type against those
 * parameters. Derived factories implement both CreateAdapter overloads and may override the item
 * check to inspect the item more closely. The register check cannot be overridden.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ModbusMappingAdapterFactory<TMappableItem, TRegister> : IModbusMappingAdapterFactory
        where TMappableItem : ICommunicationInterfaceMappableItem
        where TRegister : ModbusFieldbusRegister
    {
        #region Variables

        #endregion

        #region Properties
        #endregion

        #region Constructors
        #endregion

        #region Methods

        public abstract IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item);

        public abstract IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register);

        public virtual bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            // A null item fails this `is` test, so it is reported as unusable.
            return item is TMappableItem;
        }

        public bool CanUse(ModbusFieldbusRegister register)
        {
            // This method is not virtual, so every derived factory accepts exactly the registers
            // assignable to TRegister. A null register returns false.
            return register is TRegister;
        }

        #endregion
    }
}
