using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Fieldbus (Modbus or Profibus) register for a sign of life
    /// </summary>
    public class ProfibusSignOfLifeFieldbusRegister : ProfibusIntegerFieldbusRegister, IDmsSignOfLifeFieldbusRegister
    {
        /// <summary>
        /// Persistance definition of this fieldbus register
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusSignOfLifeFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusSignOfLifeFieldbusRegister>
        (
            "Xn",//{0EAF9F74-D6ED-4CEF-BD74-97FCB2E1B940}
            new IPropertyDefinition<ProfibusSignOfLifeFieldbusRegister>[0],
            id => new ProfibusSignOfLifeFieldbusRegister(id),
            ProfibusIntegerFieldbusRegister.PersistanceDefinition);//end persistefinition

        public override IElementDefinition ElementDefinition
        {
            get { return  PersistanceDefinition; }
        }

        public override object ConfigurationItem
        {
            get
            {
                // The configuration item is the port this register's slot belongs to; throws if
                // the register is not in a slot.
                return Slot.Port;
            }
        }

        /// <summary>
        /// The data type of the register
        /// </summary>
        public override DigitalDataType DataType
        {
            //sign of life must be Int16
            get { return DigitalDataType.Int16; }
            // Int16 is the only accepted data type; setting it to Int16 is a no-op and any other
            // value throws.
            set { if (value != DigitalDataType.Int16) throw new ArgumentException("Data type must be Int16 for a sign of life register"); }
        }

        /// <summary>
        /// The minimum fieldbus value of F
        /// </summary>
        public override decimal? MinFieldbusValue
        {
            get
            {
                // The fieldbus and engineering ranges are always the full Int16 range, so both
                // scales map one to one, and the setters ignore assigned values.
                return (decimal)DataType.GetMinValue();
            }

            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// The maximum fieldbus value of F
        /// </summary>
        public override decimal? MaxFieldbusValue
        {
            get
            {
                return (decimal)DataType.GetMaxValue();
            }
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// The minimum engineering value of E
        /// </summary>
        public override float? MinEngValue
        {
            get
            {
                // Converted to float from the Int16 limits, which float represents exactly.
                return (float)DataType.GetMinValue();
            }

            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// The maximum engineering value of E
        /// </summary>
        public override float? MaxEngValue
        {
            get
            {
                return (float)DataType.GetMaxValue();
            }

            set
            {
                //do nothing
            }
        }

        public override DmsModule ReferencedModule
        {
            get
            {
                // Throws if the register is not in a slot attached to a port.
                return Slot.Port.Module;
            }
        }

        public ProfibusSignOfLifeFieldbusRegister(Guid id) : base(id)
        {
        }

        public ProfibusSignOfLifeFieldbusRegister()
        {
        }
    }
}
