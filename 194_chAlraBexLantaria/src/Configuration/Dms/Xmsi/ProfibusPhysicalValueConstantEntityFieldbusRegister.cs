/*
 * Exposes a DMS physical-value constant as a Profibus float register, with an optional unit and
 * rectifier that override the constant's own. Persistence reads and writes the two override fields
 * and the constant entity through the definition's delegates, bypassing the properties. When Unit
 * and Rectifier are read, they fall back to the constant's values and drop any override that no
 * longer fits the constant. ConstantEntity must therefore be set before either property,
 * ConfigurationItem or ReferencedModule is read.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
    using ch.AlraBex.Lantaria.Model;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    
    public class ProfibusPhysicalValueConstantEntityFieldbusRegister : ProfibusFloatFieldbusRegister, IDmsPhysicalValueConstantEntityFieldbusRegister, IDmsPhysicalValueConstantEntityCommunicationInterfaceRegister, IDmsFloatFieldbusRegister, IDmsFloatCommunicationInterfaceRegister, ICommunicationInterfaceRegister, IFieldbusRegister, IElementDescriptor, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Unit override; null means the constant's own unit is used.
        /// </summary>
        private Unit _unit;

        
        /// <summary>
        /// Rectifier override; null means the constant's own rectifier is used.
        /// </summary>
        private Rectifier _rectifier;

        
        /// <summary>
        /// The id comes from the type's GUID rather than a literal string. The three property
        /// delegates touch the raw fields, so saving stores whatever override is currently held,
        /// even one the getters have not yet checked.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusPhysicalValueConstantEntityFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusPhysicalValueConstantEntityFieldbusRegister>(typeof(ProfibusPhysicalValueConstantEntityFieldbusRegister).GUID.ToString(), new IPropertyDefinition<ProfibusPhysicalValueConstantEntityFieldbusRegister>[3] { new ObjectDefinition<ProfibusPhysicalValueConstantEntityFieldbusRegister, Unit>("E26F71D3-8982-4938-8F89-8B237C2E156D", (ProfibusPhysicalValueConstantEntityFieldbusRegister fieldbusRegister) => fieldbusRegister._unit, delegate (ProfibusPhysicalValueConstantEntityFieldbusRegister fieldbusRegister, Unit unit)
        {
            fieldbusRegister._unit = unit;
        }, isConfigType: true), new ObjectDefinition<ProfibusPhysicalValueConstantEntityFieldbusRegister, Rectifier>("4a2002d4-34be-493e-8aaa-c5933bec0e45", (ProfibusPhysicalValueConstantEntityFieldbusRegister fieldbusRegister) => fieldbusRegister._rectifier, delegate (ProfibusPhysicalValueConstantEntityFieldbusRegister fieldbusRegister, Rectifier rectifier)
        {
            fieldbusRegister._rectifier = rectifier;
        }, isConfigType: true), new ObjectDefinition<ProfibusPhysicalValueConstantEntityFieldbusRegister, DmsPhysicalValueConstantEntity>("8DA5388E-9215-449C-AE6B-1C112091FDE5", (ProfibusPhysicalValueConstantEntityFieldbusRegister fieldbusRegister) => fieldbusRegister.ConstantEntity, delegate (ProfibusPhysicalValueConstantEntityFieldbusRegister fieldbusRegister, DmsPhysicalValueConstantEntity constantEntity)
        {
            fieldbusRegister.ConstantEntity = constantEntity;
        }, isConfigType: true) }, (Guid id) => new ProfibusPhysicalValueConstantEntityFieldbusRegister(id), ProfibusFloatFieldbusRegister.PersistanceDefinition, null);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        
        public override object ConfigurationItem => ConstantEntity;

        
        /// <summary>
        /// Dereferences ConstantEntity, so reading this while it is null throws.
        /// </summary>
        public override DmsModule ReferencedModule => ConstantEntity.Module;

        
        public override Unit Unit
        {
            get
            {
                // If the constant's unit is in the same units group as the override, the override
                // is returned. Once the constant moves to a different group, the override is reset
                // to null here, and this read and every later one return the constant's unit.
                if (_unit != null)
                {
                    if (ConstantEntity.ConstantValue.Unit.UnitsGroup.Equals(_unit.UnitsGroup))
                    {
                        return _unit;
                    }
                    _unit = null;
                }
                return ConstantEntity.ConstantValue.Unit;
            }
            // No check is made here; the override is validated lazily on the next read.
            set
            {
                _unit = value;
            }
        }

        
        /// <summary>
        /// Always null, since Unit is a reference type.
        /// </summary>
        public override Unit DefaultUnit => default(Unit);

        
        public override Rectifier Rectifier
        {
            get
            {
                if (_rectifier != null)
                {
                    // The override is kept only while it appears in the constant rectifier's
                    // CompatibleRectifiers. Otherwise it is cleared, so later reads also return
                    // the constant's rectifier.
                    if (Enumerable.Contains(ConstantEntity.Rectifier.CompatibleRectifiers, _rectifier))
                    {
                        return _rectifier;
                    }
                    _rectifier = null;
                }
                return ConstantEntity.Rectifier;
            }
            set
            {
                // Like the unit setter, this stores the value unchecked; compatibility is tested
                // on the next read.
                _rectifier = value;
            }
        }

        
        /// <summary>
        /// Persisted through the third property definition. It also supplies the fallback unit and
        /// rectifier and the module.
        /// </summary>
        public DmsPhysicalValueConstantEntity ConstantEntity { get; set; }

        
        public ProfibusPhysicalValueConstantEntityFieldbusRegister()
        {
        }

        
        public ProfibusPhysicalValueConstantEntityFieldbusRegister(Guid id)
            : base(id)
        {
        }
    }
}
