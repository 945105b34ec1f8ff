/*
 * Defines a boolean Modbus fieldbus register tied to a DmsXtranSensorOkCheckBooleanEntity. It adds
 * no behaviour or persisted properties of its own, and relies on
 * ModbusBooleanEntityFieldbusRegister for both.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ModbusSensorStatusFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {

        #region properties

        /// <summary>
        /// Returns this type's own static definition, so persistence treats instances as this
        /// register type and not as the base boolean register.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        public ModbusSensorStatusFieldbusRegister(DmsXtranSensorOkCheckBooleanEntity entity) : base(entity)
        {
        }

        /// <summary>
        /// Constructor with StateItemId
        /// </summary>
        /// <param name="id"></param>
        public ModbusSensorStatusFieldbusRegister(System.Guid id) : base(id)
        {
        }

        public ModbusSensorStatusFieldbusRegister()
        {
        }

        #region persistence definition

        /// <summary>
        /// The property array is empty, so every stored value comes from the base definition passed
        /// last. When loading, the lambda recreates an instance from its stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusSensorStatusFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ModbusSensorStatusFieldbusRegister>("ModbusSensorStatusFieldbusRegister",
            new IPropertyDefinition<ModbusSensorStatusFieldbusRegister>[]
            {}, id => new ModbusSensorStatusFieldbusRegister(id), ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);
        #endregion
    }
}
