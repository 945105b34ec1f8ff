/*
 * Concrete Profibus register that exposes a DSI boolean entity as a single bit. It declares no
 * persisted properties and inherits addressing, copying, reference removal and validation from the
 * boolean-entity register base.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ProfibusDsiStatusFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        #region Fields

        /// <summary>
        /// Empty property list with a Guid factory. All persisted data, including the bit number
        /// and entity reference, comes from the parent definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusDsiStatusFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusDsiStatusFieldbusRegister>(
            "ProfibusDsiStatusFieldbusRegister",
            new IPropertyDefinition<ProfibusDsiStatusFieldbusRegister>[]
            {

            },
            id => new ProfibusDsiStatusFieldbusRegister(id),
            ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition
            );
        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Only a DsiBooleanEntity can be supplied at construction, although the inherited
        /// BooleanEntity property accepts any IBooleanEntity afterwards.
        /// </summary>
        public ProfibusDsiStatusFieldbusRegister(DsiBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfibusDsiStatusFieldbusRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Null resolves to the DsiBooleanEntity constructor since Guid cannot be null, so the
        /// register starts without an entity.
        /// </summary>
        public ProfibusDsiStatusFieldbusRegister()
            : this(null)
        {
        }
        #endregion
    }
}
