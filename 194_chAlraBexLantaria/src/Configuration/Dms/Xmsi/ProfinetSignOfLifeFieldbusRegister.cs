/*
 * A PROFINET integer register for a port's sign of life, fixed to UInt32. Its configuration item
 * and referenced module both come from the slot's port, so Slot must be set before these are read.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    [Serializable]
    [PersistedType(PersistenceXQueryKeys.CommunicationInterfaceRegisterQueryKey + "PROFINET-SignOfLife-FieldbusRegister")]
    public class ProfinetSignOfLifeFieldbusRegister :
        ProfinetIntegerFieldbusRegister,
        IDmsSignOfLifeFieldbusRegister
    {
        public override object? ConfigurationItem => Slot!.Port;

        public override DigitalDataType DataType
        {
            get => DigitalDataType.UInt32;
            // Writing any other type throws ArgumentException; the getter returns UInt32 whatever
            // was written.
            set
            {
                if (value != DigitalDataType.UInt32)
                {
                    throw new ArgumentException($"Data type property of {nameof(ProfinetSignOfLifeFieldbusRegister)} must be U-Int32");
                }
            }
        }

        public override decimal? MinFieldbusValue
        {
            // Both fieldbus and engineering limits are taken from the UInt32 range and the setters
            // ignore writes, so the ranges cannot be changed.
            get => (decimal)DataType.GetMinValue();
            set { }
        }

        public override decimal? MaxFieldbusValue
        {
            get => (decimal)DataType.GetMaxValue();
            set { }
        }

        public override float? MinEngValue
        {
            get => (float)DataType.GetMinValue();
            set { }
        }

        public override float? MaxEngValue
        {
            get => (float)DataType.GetMaxValue();
            set { }
        }

        public override DmsModule? ReferencedModule =>  Slot!.Port.Module;

        public ProfinetSignOfLifeFieldbusRegister(Guid id) : base(id)
        {
        }

        public ProfinetSignOfLifeFieldbusRegister()
        {
        }
    }
}
