/*
 * Models a Modbus integer register for a sign-of-life value on a DMS port. Its data type is fixed
 * to UInt32, and every fieldbus and engineering range is derived from that type instead of being
 * stored. Range setters discard what they are given, and assigning any other data type throws.
 * Persistence reuses the integer register's definition with no added properties.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ModbusSignOfLifeFieldbusRegister : ModbusIntegerFieldbusRegister, IDmsSignOfLifeFieldbusRegister
    {
        #region properties

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Port and its Module come from the base class; both the configuration item and the
        /// referenced module are derived from the port.
        /// </summary>
        public override object ConfigurationItem => Port;

        public override DigitalDataType DataType
        {
            get => DigitalDataType.UInt32; 
            set
            {
                // Assigning UInt32 is accepted but has no effect, because the getter always
                // returns UInt32.
                if (value != DigitalDataType.UInt32)
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Recomputed from DataType on every read. The empty setter lets callers or loaders assign
        /// a value without changing the range.
        /// </summary>
        public override decimal? MinFieldbusValue { get => (decimal)DataType.GetMinValue(); 
            set { } }

        public override decimal? MaxFieldbusValue { get => (decimal)DataType.GetMaxValue(); 
            set { } }
        /// <summary>
        /// The engineering range mirrors the fieldbus range, cast to float.
        /// </summary>
        public override float? MinEngValue { get => (float)DataType.GetMinValue(); 
            set { } }
        public override float? MaxEngValue { get => (float)DataType.GetMaxValue(); 
            set { } }
        public override DmsModule ReferencedModule => Port.Module;
        #endregion

        /// <summary>
        /// Constructor with StateItemId
        /// </summary>
        /// <param name="id"></param>
        public ModbusSignOfLifeFieldbusRegister(Guid id) : base(id)
        {
        }

        public ModbusSignOfLifeFieldbusRegister()
        {
        }


        #region persistence definition

        /// <summary>
        /// The definition declares no extra properties, so stored data matches a plain integer
        /// register. The lambda rebuilds an instance from its id when loading.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusSignOfLifeFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ModbusSignOfLifeFieldbusRegister>("ModbusSignOfLifeFieldbusRegister",
            new IPropertyDefinition<ModbusSignOfLifeFieldbusRegister>[]
            {}, id => new ModbusSignOfLifeFieldbusRegister(id), ModbusIntegerFieldbusRegister.PersistanceDefinition);
        #endregion
    }
}
