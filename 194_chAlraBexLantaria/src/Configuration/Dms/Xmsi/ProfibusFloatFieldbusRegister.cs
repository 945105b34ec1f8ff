/*
 * Defines the shared state of a Profibus register that carries a scaled numeric value: a data
 * type, a byte order, a unit, a rectifier, and an optional linear mapping between engineering
 * values and raw fieldbus values. The static persistence definition reads and writes these
 * properties through getter and setter delegates and chains to the base register's definition.
 * CopyFrom and ValidateNode call the base implementations first and then add this class's
 * properties and checks. Setting DataType limits the register to eight numeric types and nulls the
 * four scaling bounds whenever the new type is not an integer type, which makes ScalingFactor and
 * ScalingOffset null. ByteOrder is stored unchecked and is filtered against DataType on every
 * read.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Xmsi;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Abstract, so the persistence definition below passes no factory delegate; subclasses supply
    /// the storage for Unit, Rectifier and DefaultUnit.
    /// </summary>
    public abstract class ProfibusFloatFieldbusRegister : ProfibusFieldbusRegister,
        IDmsFloatFieldbusRegister
    {
        /// <summary>
        /// Raw byte order as last set. The ByteOrder getter returns it only while it is valid for
        /// the current DataType, so it survives a switch to a type that rejects it and takes effect
        /// again after switching back.
        /// </summary>
        private ByteOrder _byteOrder;
        /// <summary>
        /// Written directly by the constructors and otherwise only through the DataType setter,
        /// which enforces the allowed set.
        /// </summary>
        private DigitalDataType _dataType;

        #region PersistanceDefinition

        /// <summary>
        /// Each entry pairs a persisted name with a getter and a setter delegate, and the last
        /// constructor argument chains the base register's definition so that its properties are
        /// handled as well.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusFloatFieldbusRegister> 
            PersistanceDefinition = new PersistedElementDefinition<ProfibusFloatFieldbusRegister>(
                "ProfibusFloatFieldbusRegister",
                new IPropertyDefinition<ProfibusFloatFieldbusRegister>[]
                                {
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, ch.AlraBex.Lantaria.Unit>("Unit", 
                                                                                                               delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                                               {
                                                                                                                   return fieldbusRegister.Unit;
                                                                                                               },
                                                                                                                delegate(ProfibusFloatFieldbusRegister fieldbusRegister, Lantaria.Unit unit)
                                                                                                                {
                                                                                                                    fieldbusRegister.Unit = unit;
                                                                                                                },
                                                                                                                true),
                                    
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, ch.AlraBex.Lantaria.Rectifier>("Rectifier", 
                                                                                                                delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                                                {
                                                                                                                    return fieldbusRegister.Rectifier;
                                                                                                                },
                                                                                                                delegate(ProfibusFloatFieldbusRegister fieldbusRegister, Lantaria.Rectifier rectifier)
                                                                                                                {
                                                                                                                    fieldbusRegister.Rectifier = rectifier;
                                                                                                                },
                                                                                                                true),                                    
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, DigitalDataType>("DataType", 
                                                                                                                delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                                                {
                                                                                                                    return fieldbusRegister.DataType;
                                                                                                                },
                                                                                                                delegate(ProfibusFloatFieldbusRegister fieldbusRegister, DigitalDataType dataType)
                                                                                                                {
                                                                                                                    // Restoring goes through the DataType setter, so an
                                                                                                                    // unsupported stored type throws ArgumentException
                                                                                                                    // and a non-integer type nulls the four scaling
                                                                                                                    // values at that moment.
                                                                                                                    fieldbusRegister.DataType = dataType;
                                                                                                                },
                                                                                                                true),
                                    
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, float?>(
                                                                                       "MaxEngValue",
                                                                                       delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                       {
                                                                                           return fieldbusRegister.MaxEngValue;
                                                                                       },
                                                                                       delegate(ProfibusFloatFieldbusRegister fieldbusRegister, float? value)
                                                                                       {
                                                                                           fieldbusRegister.MaxEngValue = value;
                                                                                       },
                                                                                       true),
                                    
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, float?>("MinEngValue",
                                                                                       delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                       {
                                                                                           return fieldbusRegister.MinEngValue;
                                                                                       },
                                                                                       delegate (ProfibusFloatFieldbusRegister fieldbusRegister, float? value)
                                                                                       {
                                                                                           fieldbusRegister.MinEngValue = value;
                                                                                       },
                                                                                       true),
                    
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, decimal?>(
                                                                                       "MaxFieldbusValue",
                                                                                       delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                       {
                                                                                           return fieldbusRegister.MaxFieldbusValue;
                                                                                       },
                                                                                       delegate(ProfibusFloatFieldbusRegister fieldbusRegister, decimal? value)
                                                                                       {    
                                                                                           fieldbusRegister.MaxFieldbusValue = value;
                                                                                       },
                                                                                       true),
                                    
                                    new ObjectDefinition<ProfibusFloatFieldbusRegister, decimal?>("MinFieldbusValue",
                                                                                       delegate(ProfibusFloatFieldbusRegister fieldbusRegister)
                                                                                       {
                                                                                           return fieldbusRegister.MinFieldbusValue;
                                                                                       },
                                                                                       delegate (ProfibusFloatFieldbusRegister fieldbusRegister, decimal? value)
                                                                                       {   
                                                                                           fieldbusRegister.MinFieldbusValue = value;
                                                                                       },
                                                                                       true),
                                },
                                                                                       ProfibusFieldbusRegister.PersistanceDefinition);
        #endregion

        #region properties
        #region Unit
        /// <summary>
        /// Persistence and CopyFrom reach the unit only through these abstract accessors, so a
        /// subclass decides how it is stored.
        /// </summary>
        public abstract Lantaria.Unit Unit { get; set; }
        #endregion
        #region Rectifier
        public abstract Rectifier Rectifier { get; set; }        
        #endregion
        #region DefaultUnit
        /// <summary>
        /// Get-only, so it appears neither in the persistence definition nor in CopyFrom.
        /// </summary>
        public abstract Lantaria.Unit DefaultUnit { get; }
        #endregion
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return ProfibusFloatFieldbusRegister.PersistanceDefinition;
            }
        }

        #region DestinationBitNumber
        /// <summary>
        /// Fixed at bit 0. The setter throws NotSupportedException for every value, 0 included, so
        /// code that assigns bit numbers must not do so for this register.
        /// </summary>
        public override Byte DestinationBitNumber 
        {
            get
            {
                return 0;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region DataType
        public override Common.Configuration.Modbus.DigitalDataType DataType 
        {
            get
            {
                return _dataType;
            }
            set 
            { 
                // Accepts exactly eight types; any other value throws ArgumentException before the
                // field changes, which leaves the previous type and the scaling values intact.
                if(value == DigitalDataType.UInt16
                || value == DigitalDataType.UInt32
                || value == DigitalDataType.UInt64
                || value == DigitalDataType.Int16
                || value == DigitalDataType.Int32
                || value == DigitalDataType.Int64
                || value == DigitalDataType.Single
                || value == DigitalDataType.Double)

                {
                    this._dataType = value;
                }
                else
                {
                    throw new System.ArgumentException("Data type is not supported. Allowed types: uint16, uint32, uint64, int16, int32, int64, float, double");
                }
               // Runs only after the new type has been stored. For every accepted type that
               // IsIntegerType rejects, all four bounds are nulled, so ScalingFactor and
               // ScalingOffset become null and ValidateNode skips its range checks; switching back
               // to an integer type does not bring the old bounds back.
               if(!value.IsIntegerType())
                {
                    MaxEngValue = null;
                    MinEngValue = null;
                    MaxFieldbusValue = null;
                    MinFieldbusValue = null;
                }

            }
        }
        #endregion
        #region ByteOrder
        public sealed override Common.Configuration.Modbus.ByteOrder ByteOrder 
        {
            get
            {
                // Looks up the orders valid for the current DataType and returns the stored order
                // if it is listed, otherwise that type's default. Because the check runs on each
                // read, changing DataType can change the returned order without touching
                // _byteOrder.
                return ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(this.DataType).Contains(this._byteOrder) ?
                          this._byteOrder : ValidModbusTypeByteOrdering.GetDefaultModbusTypeByteOrdering(this.DataType);
            }
            set 
            { 
                // Stores any value without validation; an order invalid for the current type is
                // kept but not reported by the getter.
                this._byteOrder = value; 
            }
        }
        #endregion
        #region MinFieldbusValue
        /// <summary>
        /// Lower raw bound of the linear mapping. All four bounds are nullable, and a single null
        /// bound makes both ScalingFactor and ScalingOffset null.
        /// </summary>
        public decimal? MinFieldbusValue { get; set; }
        #endregion
        #region MaxFieldbusValue
        public decimal? MaxFieldbusValue { get; set; }
        #endregion
        #region MinEngValue
        public float? MinEngValue { get; set; }
        #endregion
        #region MaxEngValue
        public float? MaxEngValue { get; set; }
        #endregion
        #region ScalingOffset
        /// <summary>
        /// Fieldbus value that corresponds to engineering value 0, computed as MinFieldbusValue
        /// minus ScalingFactor times MinEngValue, so that fieldbus = factor × eng + offset. With
        /// fieldbus 0 to 1000 and engineering -50 to 50, the factor is 10 and the offset is 0 − 10
        /// × (−50) = 500; engineering 50 then maps to 10 × 50 + 500 = 1000.
        /// </summary>
        public double? ScalingOffset
        {
            get 
            {
                return (double?)MinFieldbusValue - (ScalingFactor*MinEngValue);
            }
        }
        #endregion
        #region ScalingFactor
        public double? ScalingFactor
        {
            get 
            { 
                // Lifted nullable arithmetic, so any null bound yields null. The decimal span is
                // converted to double before it is divided by the float span, so equal engineering
                // bounds give infinity, or NaN when the fieldbus bounds are also equal, rather
                // than an exception. Example: fieldbus 0 to 27648 with engineering 0 to 100 gives
                // 27648 / 100 = 276.48.
                return (double?)(MaxFieldbusValue - MinFieldbusValue) / (MaxEngValue - MinEngValue);  
            }
        }
        #endregion

        #region IDmsFieldbusRegister properties
        /// <summary>
        /// Follows DataType alone, so there is no separate size to keep in sync when the type
        /// changes.
        /// </summary>
        public override Int32 ByteSize
        {
            get { return this.DataType.GetByteSize(); }
        }
        #endregion

        #endregion

        #region constructors

        #region ProfibusFloatFieldbusRegister(Guid id)
        /// <summary>
        /// Sets _dataType directly, bypassing the setter, and then stores LittleEndian. If
        /// LittleEndian is not valid for Int32, the getter reports Int32's default order instead.
        /// </summary>
        protected ProfibusFloatFieldbusRegister(Guid id)
            : base(id)
        {
            this._dataType = DigitalDataType.Int32;
            this.ByteOrder = ByteOrder.LittleEndian;
        }
        #endregion

        #region ProfibusFloatFieldbusRegister()
        /// <summary>
        /// Same defaults as the Guid constructor; the base parameterless constructor runs
        /// implicitly.
        /// </summary>
        protected ProfibusFloatFieldbusRegister()
        {
            this._dataType = DigitalDataType.Int32;
            this.ByteOrder = ByteOrder.LittleEndian;
        }
        #endregion

        #region CopyFrom
        /// <summary>
        /// Copies base state first, then this class's properties only when the source is also a
        /// ProfibusFloatFieldbusRegister; for any other source only base state is copied. Unit and
        /// Rectifier are handed to the setters as they are, not mapped through cloneManager.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode source, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(source, cloneManager);
            ProfibusFloatFieldbusRegister fieldbusRegister = source as ProfibusFloatFieldbusRegister;

            if (fieldbusRegister != null)
            {
                this.Unit = fieldbusRegister.Unit;
                this.Rectifier = fieldbusRegister.Rectifier;
                // DataType is assigned before the scaling values because its setter nulls them for
                // non-integer types; copying them afterwards keeps the source's values.
                this.DataType = fieldbusRegister.DataType;                
                this.MinFieldbusValue = fieldbusRegister.MinFieldbusValue;
                this.MaxFieldbusValue = fieldbusRegister.MaxFieldbusValue;
                this.MaxEngValue = fieldbusRegister.MaxEngValue;
                this.MinEngValue = fieldbusRegister.MinEngValue;
            }
        }
        #endregion
        #endregion constructors

        #region methods
        #region ValidateNode
        /// <summary>
        /// Adds range checks only for integer data types, and for each pair only when both bounds
        /// are set, so a half-set pair passes. Each check fails at ActivationError level unless the
        /// maximum is strictly greater, so equal bounds are reported.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            if (this.DataType.IsIntegerType())
            {
                if (this.MaxEngValue != null)
                {
                    if(this.MinEngValue != null)
                    {
                        // The casts cannot fail because both values were checked for null above;
                        // the lambda ignores its parameter and reads this instance.
                        this.ValidateProperty<IDmsFloatFieldbusRegister, float>(
                            (IDmsFloatFieldbusRegister fr) => (float)this.MaxEngValue,
                            ValidationResultLevel.ActivationError, "MaxEngValue should be greater then MinEngValue.",
                            new ComparisonValidator<IDmsFloatFieldbusRegister, float>(ComparisonOperator.Greater, (float)this.MinEngValue),
                            results);
                    }
                }

                if (this.MaxFieldbusValue != null)
                {
                    if(this.MinFieldbusValue != null)
                    {
                        this.ValidateProperty<IDmsFloatFieldbusRegister, decimal>(
                            (IDmsFloatFieldbusRegister fr) => (decimal)this.MaxFieldbusValue,
                            ValidationResultLevel.ActivationError, "MaxFieldbusValue should be greater then MinFieldbusValue.",
                            new ComparisonValidator<IDmsFloatFieldbusRegister, decimal>(ComparisonOperator.Greater, (decimal)this.MinFieldbusValue),
                            results);
                    }
                }
            }
        }
        #endregion
        #region IDmsFloatFieldbusRegister methods
        /// <summary>
        /// Both overloads return false, so this register is never reported as used by a real-time
        /// network alarm or by a scalar component.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }
        #endregion
        #endregion
    }
}
