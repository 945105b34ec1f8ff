/*
 * Binds a Profibus boolean register to an extracted data status boolean entity, such as the
 * DataHealthy or Overflow entities created by a scalar component register, and persists it under
 * "Xr". It adds no persisted properties and no behaviour beyond the boolean register's definition.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Fieldbus register for a DMS-DDS scalar component status boolean entity
    /// </summary>
    public class ProfibusScalarComponentStatusFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// Persistance definition of this fieldbus register
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusScalarComponentStatusFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusScalarComponentStatusFieldbusRegister>
        (
            "Xr",//{DD707882-7EAE-4CE0-8F20-D3C5C06F79F1}
            new IPropertyDefinition<ProfibusScalarComponentStatusFieldbusRegister>[0],
          id => new ProfibusScalarComponentStatusFieldbusRegister(id),
          ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition);//end persistefinition

        public override IElementDefinition ElementDefinition
        {
            get { return  PersistanceDefinition; }
        }

        /// <summary>
        /// Only accepts a status entity, so other entity kinds cannot be bound through this
        /// constructor.
        /// </summary>
        public ProfibusScalarComponentStatusFieldbusRegister(DmsXmsiExtractedDataStatusBooleanEntity entity) : base(entity)
        {

        }

        public ProfibusScalarComponentStatusFieldbusRegister(Guid id) : base(id)
        {

        }

        public ProfibusScalarComponentStatusFieldbusRegister()
        {

        }
    }
}
