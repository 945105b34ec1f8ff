/*
 * Adapts a DMS boolean entity to a Profibus fieldbus register so that it can be mapped into a
 * slot. An adapter is built in one of two ways. Built from a mappable item, the constructor picks
 * a concrete register class by the entity's runtime type. Built from an existing register, it
 * wraps a new mappable item around the register's boolean entity. Data type, unit and rectifier
 * are fixed for boolean values: their setters throw, and their getters return constants or derived
 * values. The factory runs CanUse before either constructor and throws NotSupportedException when
 * the check fails.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters {
    using global::System;
    using global::System.Linq;
    using ValueUnit = ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType;
    using Core = ch.AlraBex.Lantaria.Client.Configurator;
    using Configuration = ch.AlraBex.Lantaria.Configuration.Dms;
    using Xmsi = ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

    /// <summary>
    /// Profibus Fieldbusregister for a
    /// DmsBooleanEntity
    /// </summary>
    public sealed class ProfibusBooleanEntityMappingAdapter : ProfibusMappingAdapter {
        /// <summary>
        /// Returned as the data type for every boolean adapter, whatever the entity.
        /// </summary>
        private const ValueUnit DEFAULT_DATA_TYPE = ValueUnit.Single;
        /// <summary>
        /// Only the getter is overridden, and it returns the base value; the assignments in the
        /// constructors go through the inherited setter.
        /// </summary>
        public override Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem => base.CommunicationInterfaceMappableItem;

        /// <summary>
        /// Yields an empty string instead of null while no item is set.
        /// </summary>
        public override string ConfigurationNodeName => CommunicationInterfaceMappableItem == null ? string.Empty : CommunicationInterfaceMappableItem.Name;
        public override ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType DataType {
            //Data type is normally used for analog values
            //and not used for boolean entites
            get => DEFAULT_DATA_TYPE;

            // Any assignment throws NotSupportedException, so the data type can never change from
            // the default.
            set => throw new NotSupportedException();
        }

        public override Unit Unit {
            // Taken from the status physical quantity returned by PhysicalQuantity below, so it is
            // the same unit for every boolean adapter.
            get => this.PhysicalQuantity.ReferenceUnit;
            // Unit is read-only here; assignment throws NotSupportedException.
            set => throw new NotSupportedException();
        }

        public override Rectifier Rectifier {
            // Always null, which is why RectifierName does not read it and returns the
            // not-applicable text directly.
            get => null;
            set => throw new NotSupportedException();
        }

        public override string RectifierName {
            //Rectifiers not usable with boolean values.
            get => Properties.Resources.NotApplicable;
        }

        /// <summary>
        /// Searches AllPhysicalQuantities on every read and returns the first entry whose
        /// SystemName matches, or null if none does.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity {
            //Xmsi boolean entities always have their physical quantity fixed to
            //Dimensionless.
            //As the reference unit is not existing, the DMS Status
            //Reference Unit is used instead (which is also Dimensionless)
            get => PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "StatusPhysicalQuantity");
        }

        #region Constructors
        /// <summary>
        /// The register class is chosen by testing the entity's runtime type in the order written,
        /// and the first match wins. If one listed type derives from another that is tested later,
        /// the earlier test catches it.
        /// </summary>
        internal ProfibusBooleanEntityMappingAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter slotAdapter, DmsBooleanEntityCommunicationInterfaceMappableItem item)
            : base(slotAdapter) {
            // A null entity ends in ArgumentException, and an entity of any unlisted type ends in
            // NotSupportedException, so no adapter is created without a register.
            if (item.Entity != null) {
                if (item.Entity is Configuration.DmsAlarmBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusAlarmFieldbusRegister((Configuration.DmsAlarmBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.DsiBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusDsiStatusFieldbusRegister((Configuration.DsiBooleanEntity)item.Entity);
                }
                else if (item.Entity is ch.AlraBex.Lantaria.Configuration.Serialization.DmsLogicalFunctionBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusLogicalFunctionOutputByteFieldbusRegister((ch.AlraBex.Lantaria.Configuration.Serialization.DmsLogicalFunctionBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.AlarmValidityFlagBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusAlarmValidityFieldbusRegister((Configuration.AlarmValidityFlagBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.OperatingModeBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusOperatingModeFieldbusRegister((Configuration.OperatingModeBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.ValidityFlagBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusScalarComponentValidityFlagFieldbusRegister((Configuration.ValidityFlagBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.Xtran.DmsXtranSensorOkCheckBooleanEntity) {
                    Configuration = new Configuration.Xmsi.ProfibusSensorStatusFieldbusRegister((Configuration.Xtran.DmsXtranSensorOkCheckBooleanEntity)item.Entity);
                }
                else if (item.Entity is Xmsi.DmsXmsiConstantBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusBooleanConstantFieldbusRegister((Xmsi.DmsXmsiConstantBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.Xmsi.DmsXmsiExtractedDataStatusBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusScalarComponentStatusFieldbusRegister((Configuration.Xmsi.DmsXmsiExtractedDataStatusBooleanEntity)item.Entity);
                }
                else if (item.Entity is Configuration.DmsScalarComponentRefreshBooleanEntity) {
                    this.Configuration = new Configuration.Xmsi.ProfibusScalarComponentRefreshFieldbusRegister((Configuration.DmsScalarComponentRefreshBooleanEntity)item.Entity);
                }
                else {
                    throw new NotSupportedException();
                }
            } else {
                // Both the message and the parameter name are the text "item".
                throw new ArgumentException(nameof(item), nameof(item));
            }

            // Stored only after Configuration has been assigned, so an adapter that finishes
            // construction always holds a register that matches its item.
            this.CommunicationInterfaceMappableItem = item;
        }

        /// <summary>
        /// Works in the reverse direction: the register already exists and is handed to the base,
        /// and the mappable item is rebuilt from its BooleanEntity.
        /// </summary>
        internal ProfibusBooleanEntityMappingAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter slotAdapter,Configuration.Xmsi.ProfibusBooleanEntityFieldbusRegister register)
            : base(slotAdapter, register) {
            CommunicationInterfaceMappableItem = new DmsBooleanEntityCommunicationInterfaceMappableItem(register.BooleanEntity);
        }
        #endregion
    }

    /// <summary>
    /// The generic arguments tie this factory to the boolean item type and the boolean register
    /// type, and CanUse comes from the base factory.
    /// </summary>
    public class ProfibusBooleanEntityMappingAdapterFactory : ProfibusMappingAdapterFactory<DmsBooleanEntityCommunicationInterfaceMappableItem, Xmsi.ProfibusBooleanEntityFieldbusRegister> {
        public override Core.CommunicationInterfaceBase.IProfibusMappingAdapter CreateAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem item) {
            // The as cast runs only after CanUse has accepted the item.
            if (this.CanUse(item))
                return new ProfibusBooleanEntityMappingAdapter(server, item as DmsBooleanEntityCommunicationInterfaceMappableItem);
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same pattern for the register direction: check with CanUse, then pass the register to
        /// the register constructor.
        /// </summary>
        public override Core.CommunicationInterfaceBase.IProfibusMappingAdapter CreateAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Xmsi.ProfibusFieldbusRegister register) {
            if (this.CanUse(register))
                return new ProfibusBooleanEntityMappingAdapter(server, register as Xmsi.ProfibusBooleanEntityFieldbusRegister);
            throw new NotSupportedException();
        }
    }
}
