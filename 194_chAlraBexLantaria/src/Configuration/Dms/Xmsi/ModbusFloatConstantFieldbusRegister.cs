/*
 * Models a Modbus register whose value is a DmsXmsiFloatConstant, seeding rectifier, unit and
 * engineering range from the constant when it is assigned. The Unit and Rectifier getters return
 * their stored values only while they still match the current constant, and return null otherwise
 * without discarding them. CopyFrom and RemoveReference keep the constant reference in step with
 * cloning and deletion. The static constructor registers a persistence definition holding the
 * constant as its one property, chained to the base register's definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public class ModbusFloatConstantFieldbusRegister : ModbusFloatFieldbusRegister, IDmsFloatConstantFieldbusRegister, ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers.IDmsFloatConstantCommunicationInterfaceRegister, ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers.IDmsFloatCommunicationInterfaceRegister, ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers.ICommunicationInterfaceRegister, IConfigurationNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml.IConfigurationSerializationReferenceable, ISupportAutoNaming, ch.AlraBex.Lantaria.Model.IElementDescriptor, System.ComponentModel.INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, ch.AlraBex.Lantaria.Persistance.Definitions.IIdentifiableDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinitionCapableObject, IRenewIdAble, IDmsFloatFieldbusRegister, IFieldbusRegister
	{
		private Unit _unit;

		private Rectifier _rectifier;

		private DmsXmsiFloatConstant _constant;

		public DmsXmsiFloatConstant Constant
		{
			get
			{
				return _constant;
			}
			set
			{
				if (value != null)
				{
					// The rectifier is replaced by the constant's preferred one when none is set
					// or when the current rectifier's compatible list lacks that preferred
					// rectifier; otherwise the user's choice stays.
					if (_rectifier == null || !_rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier))
					{
						Rectifier = value.PreferredRectifier;
					}
					// A unit that belongs to the new constant's physical quantity is kept; any
					// other unit, or none, is replaced by the unit of the constant's value.
					if (_unit == null || !value.PhysicalQuantity.Units.Contains(_unit))
					{
						_unit = value.Value.Unit;
					}
					// The range is reset only on the first assignment when no MaxEngValue exists
					// yet, or when switching from one constant to a different one. Reassigning the
					// same constant, or a first assignment after a MaxEngValue is already present,
					// keeps the existing range.
					if ((_constant == null && !base.MaxEngValue.HasValue) || (value != _constant && _constant != null))
					{
						// Example: a constant of 230 gives 0..230, and -5 gives -5..0. A zero
						// constant gives -1..1, so the range never has zero width for
						// ScalingFactor's division.
						if (value.Value.Value > 0f)
						{
							base.MaxEngValue = value.Value.Value;
							base.MinEngValue = 0f;
						}
						else if (value.Value.Value < 0f)
						{
							base.MinEngValue = value.Value.Value;
							base.MaxEngValue = 0f;
						}
						else
						{
							base.MinEngValue = -1f;
							base.MaxEngValue = 1f;
						}
					}
				}
				// Null is stored as well; rectifier, unit and range then keep their last values.
				_constant = value;
			}
		}

		public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		public override object ConfigurationItem => Constant;

		/// <summary>
		/// Returns the stored unit only if a constant with a physical quantity exists and the
		/// unit's group equals that quantity's group; otherwise null, while _unit itself is kept.
		/// </summary>
		public override Unit Unit
		{
			get
			{
				if (Constant != null)
				{
					PhysicalQuantity physicalQuantity = Constant.PhysicalQuantity;
					PhysicalQuantity physicalQuantity2 = physicalQuantity;
					if (!(physicalQuantity == null) && !(_unit == null) && _unit.UnitsGroup.Equals(physicalQuantity2.UnitsGroup))
					{
						return _unit;
					}
				}
				return null;
			}
			set
			{
				_unit = value;
			}
		}

		/// <summary>
		/// Not assigned in this class, so it reads as null here.
		/// </summary>
		public override Unit DefaultUnit { get; }

		public override Rectifier Rectifier
		{
			get
			{
				try
				{
					// The stored rectifier is reported only while it appears in the compatible
					// list of the constant's preferred rectifier. Any exception during this lookup
					// also yields null.
					if (Constant != null && Constant.PreferredRectifier != null && Constant.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier))
					{
						return _rectifier;
					}
					return null;
				}
				catch (Exception)
				{
					return null;
				}
			}
			set
			{
				_rectifier = value;
			}
		}

		/// <summary>
		/// Null when no constant is set.
		/// </summary>
		public override DmsModule ReferencedModule => _constant?.Module;

		public static readonly PersistedElementDefinition<ModbusFloatConstantFieldbusRegister> PersistanceDefinition;

		public ModbusFloatConstantFieldbusRegister(Guid id)
			: base(id)
		{
		}

		public ModbusFloatConstantFieldbusRegister()
		{
		}

		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			// Assigning null through the setter clears only the constant; unit, rectifier and
			// range remain, and this node is reported as modified.
			if (Constant != null && object.Equals(objToRemove, Constant))
			{
				Constant = null;
				modifiedObjects.Add(this);
			}
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
		{
			// The base copy runs first and sets Unit, Rectifier and the ranges. Because the copied
			// MaxEngValue is then present, setting the cloned constant on a fresh copy keeps that
			// range, and it replaces the rectifier only if the copied one is null or incompatible.
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is ModbusFloatConstantFieldbusRegister modbusFloatConstantFieldbusRegister)
			{
				Constant = cloneManager.GetClone(modbusFloatConstantFieldbusRegister.Constant);
			}
		}

		protected override void ValidateNode(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultCollection results)
		{
			base.ValidateNode(results);
			// A missing constant is reported as an activation error.
			ch.AlraBex.Lantaria.Common.Configuration.Validation.ConfigurationValidable.ValidateProperty(this, (IDmsFloatConstantFieldbusRegister fr) => Constant, ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, global::StringTable.Get(60254), new ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.NotNullValidator<IDmsFloatConstantFieldbusRegister, DmsXmsiFloatConstant>(), results);
		}

		static ModbusFloatConstantFieldbusRegister()
		{
			string name = global::StringTable.Get(60217);
			ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<ModbusFloatConstantFieldbusRegister>[] propertyDefinitions = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<ModbusFloatConstantFieldbusRegister>[1]
			{
				new ObjectDefinition<ModbusFloatConstantFieldbusRegister, DmsXmsiFloatConstant>(
global::StringTable.Get(59629),
(fieldbusRegister) => fieldbusRegister.Constant, delegate(ModbusFloatConstantFieldbusRegister fieldbusRegister, DmsXmsiFloatConstant constant)
				{
					fieldbusRegister.Constant = constant;
				}, isReferencable: false)
			};
			// The factory uses the id constructor, and the definition chains to the base
			// register's persisted definition, so its properties follow this one.
			PersistanceDefinition = new PersistedElementDefinition<ModbusFloatConstantFieldbusRegister>(name, propertyDefinitions, (Guid id) => new ModbusFloatConstantFieldbusRegister(id), ModbusFloatFieldbusRegister.PersistanceDefinition);
		}

	}
}
