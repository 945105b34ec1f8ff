/*
 * Binds a Profibus boolean register to a sensor OK check boolean entity and persists it under "Xs"
 * on top of the boolean register's definition. It adds no persisted properties of its own, and its
 * only constructor that takes an entity requires that specific entity type.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Fieldbus register for a sensor Ok boolean entity
    /// </summary>
    public class ProfibusSensorStatusFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// Persistance definition of this fieldbus register
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusSensorStatusFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusSensorStatusFieldbusRegister>
        (
            "Xs",//{67A5ABBA-500F-4DDC-B2C7-09B2DD4C7B46}
            new IPropertyDefinition<ProfibusSensorStatusFieldbusRegister>[0],
            id => new ProfibusSensorStatusFieldbusRegister(id),
            ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition);//end persistefinition

        public override IElementDefinition ElementDefinition
        {
            get { return  PersistanceDefinition; }
        }

        /// <summary>
        /// Restricts the bound entity to the sensor OK check type.
        /// </summary>
        public ProfibusSensorStatusFieldbusRegister(DmsXtranSensorOkCheckBooleanEntity entity) : base(entity)
        {

        }

        public ProfibusSensorStatusFieldbusRegister(Guid id) : base(id)
        {

        }
        public ProfibusSensorStatusFieldbusRegister()
        {

        }
    }
}
