/*
 * Maps one scalar value, identified by a scalar component or by a data entity id, onto a Modbus
 * address, memory space, data type and byte order, with a linear scaling between an engineering
 * range and a fieldbus range. A static persistence definition reads and writes each property
 * through its public setter. Assigning ScalarComponent pulls in its ids, rectifier and display
 * range. After that, ScalarComponentId and DataEntityIdentifierId can no longer be set directly.
 * The ByteOrder, Unit and Rectifier getters check the stored value against the current data type
 * or component and may return a default or null instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	[Serializable]
	public class DataMapping : ConfigurationNode
	{
		/// <summary>
		/// Default memory space, data type and byte order that Initialize applies to every new
		/// instance.
		/// </summary>
		private const ModbusMemorySpace DEFAULT_MEMORY_SPACE = ModbusMemorySpace.InputRegisters;
		private const DigitalDataType DEFAULT_DATA_TYPE = DigitalDataType.Int16;
		private const ByteOrder DEFAULT_BYTE_ORDER = ByteOrder.BigEndian;

		#region Variables

		/// <summary>
		/// Raw stored order; the ByteOrder getter replaces it with the data type's default when it
		/// is not valid for that type.
		/// </summary>
		private ByteOrder _byteOrder;
		private DigitalDataType _dataType;
		private IScalarComponent _scalarComponent;
		/// <summary>
		/// Kept separately from _scalarComponent so a loaded mapping can hold just the id before
		/// any component object is attached.
		/// </summary>
		private Guid _scalarComponentId;
		private Guid? _dataEntityId;
		private string _dataEntityName;
		private Unit _unit;
		private Rectifier _rectifier;

		#endregion

		#region Persistence

		public static readonly PersistedElementDefinition<DataMapping> PersistanceDefinition;

		static DataMapping()
		{
			// Each entry pairs a property name with its getter and setter, so loading goes through
			// the same setters and guards as code does.
			var properties = new IPropertyDefinition<DataMapping>[]
			{
				new ObjectDefinition<DataMapping, Guid>(nameof(ScalarComponentId), d => d.ScalarComponentId, (d, v) => d.ScalarComponentId = v, true),
				new ObjectDefinition<DataMapping, ushort>(nameof(DestinationAddress), d => d.DestinationAddress, (d, v) => d.DestinationAddress = v, true),
				new ObjectDefinition<DataMapping, Guid?>(nameof(DataEntityIdentifierId), d => d.DataEntityIdentifierId, (d, v) => d.DataEntityIdentifierId = v, true),
				new ObjectDefinition<DataMapping, string>(nameof(DataEntityName), d => d.DataEntityName, (d, v) => d.DataEntityName = v, true),
				new ObjectDefinition<DataMapping, ModbusMemorySpace>(nameof(MemorySpace), d => d.MemorySpace, (d, v) => d.MemorySpace = v, true),
				new ObjectDefinition<DataMapping, DigitalDataType>(nameof(DataType), d => d.DataType, (d, v) => d.DataType = v, true),
				new ObjectDefinition<DataMapping, float?>(nameof(MinEngValue), d => d.MinEngValue, (d, v) => d.MinEngValue = v, true),
				new ObjectDefinition<DataMapping, float?>(nameof(MaxEngValue), d => d.MaxEngValue, (d, v) => d.MaxEngValue = v, true),
				new ObjectDefinition<DataMapping, decimal?>(nameof(MinFieldbusValue), d => d.MinFieldbusValue, (d, v) => d.MinFieldbusValue = v, true),
				new ObjectDefinition<DataMapping, decimal?>(nameof(MaxFieldbusValue), d => d.MaxFieldbusValue, (d, v) => d.MaxFieldbusValue = v, true),
				new ObjectDefinition<DataMapping, ByteOrder>(nameof(ByteOrder), d => d.ByteOrder, (d, v) => d.ByteOrder = v, true),
				new ObjectDefinition<DataMapping, Unit>(nameof(Unit), d => d.Unit, (d, v) => d.Unit = v, true),
				new ObjectDefinition<DataMapping, Rectifier>(nameof(Rectifier), d => d.Rectifier, (d, v) => d.Rectifier = v, true),
			};

			// The factory uses the id constructor, so Initialize defaults are in place before
			// stored values are written; the base node definition supplies the inherited
			// properties.
			PersistanceDefinition = new PersistedElementDefinition<DataMapping>(
				nameof(DataMapping),
				properties,
				id => new DataMapping(id),
				ConfigurationNode.PersistanceDefinition,
				null);
		}

		#endregion

		#region Public properties

		public override ConfigurationNodeType Type => ConfigurationNodeTypeProvider.DataMapping;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Guid ScalarComponentId
		{
			get => _scalarComponentId;
			set
			{
				// Once a component is attached, its id is the source of truth, and overwriting it
				// would leave the two out of step.
				if (_scalarComponent is not null)
				{
					throw new NotSupportedException();
				}

				_scalarComponentId = value;
			}
		}


		public IScalarComponent ScalarComponent
		{
			get => _scalarComponent;
			set
			{
				// A null value only detaches the component; the ids, rectifier and ranges copied
				// earlier stay as they were.
				if (value is not null)
				{
					this._scalarComponentId = value.Id;
					this._dataEntityId = value.DataEntity.Id;

					// The current rectifier is kept only if its compatible list contains the new
					// component's preferred rectifier; otherwise the preferred one replaces it.
					if (this._rectifier is null ||
						!this._rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier))
					{
						this.Rectifier = value.PreferredRectifier;
					}

					// On first attach, the engineering range is filled only where it is still
					// null, so loaded or user-set limits survive; switching to a different
					// component overwrites both limits, and reassigning the same component changes
					// nothing.
					if (_scalarComponent is null)
					{
						MaxEngValue ??= value.MaxFullDisplayValue.Value;
						MinEngValue ??= value.MinFullDisplayValue.Value;
					}
					else if (value != _scalarComponent)
					{
						MaxEngValue = value.MaxFullDisplayValue.Value;
						MinEngValue = value.MinFullDisplayValue.Value;
					}
				}

				_scalarComponent = value;
			}
		}

		[DependsOnProperty(nameof(Parent))]
		public ModbusServer Configuration
		{
			get
			{
				return base.GetValue<ModbusServer>();
			}
		}

		[DataMappingAddressRangeValidator("7011A199-3149-4907-AE8F-33186C9D95A9")]
		public ushort DestinationAddress { get; set; }

		[NotNullValidation("F099C372-D47F-420E-9E0F-E0FDCD757091")]
		public Guid? DataEntityIdentifierId
		{
			get => _dataEntityId;
			set
			{
				// Same rule as ScalarComponentId: the data entity id comes from the attached
				// component.
				if (_scalarComponent is not null)
				{
					throw new NotSupportedException();
				}

				_dataEntityId = value;
			}
		}

		public string DataEntityName
		{
			get
			{
				// With a component attached, the name is built as entity name followed by the
				// component name in parentheses, and the stored name is ignored.
				if (ScalarComponent is not null)
				{
					return ScalarComponent.DataEntity.Name + " (" + ScalarComponent.Name + ")";
				}

				return _dataEntityName;
			}
			set => _dataEntityName = value;
		}

		[NotNullValidation("9839561A-2ED4-4297-A7BA-20BA63366789")]
		public ModbusMemorySpace MemorySpace { get; set; }

		[NotNullValidation("67704C28-0827-4901-A5A9-8B4012809695")]
		public DigitalDataType DataType
		{
			get { return _dataType; }
			set
			{
				// Rejects integer values cast to the enum that have no named member.
				if (!Enum.IsDefined(typeof(DigitalDataType), value))
				{
					throw new ArgumentException("value is not defined in DigitalDataType");
				}

				_dataType = value;
			}
		}

		public decimal? MinFieldbusValue { get; set; }

		public decimal? MaxFieldbusValue { get; set; }

		public float? MinEngValue { get; set; }

		public float? MaxEngValue { get; set; }

		/// <summary>
		/// Offset such that fieldbus = eng * factor + offset; for eng 0..50 and fieldbus -100..100,
		/// factor 4 gives offset -100 - 4*0 = -100.
		/// </summary>
		public float? ScalingOffset => (float?)MinFieldbusValue - ScalingFactor * MinEngValue;

		/// <summary>
		/// Slope of the fieldbus range over the engineering range, for example (10000 - 0) / (5000
		/// - 0) = 2; if any of the four bounds is null the result is null.
		/// </summary>
		public float? ScalingFactor => (float?)(MaxFieldbusValue - MinFieldbusValue) / (MaxEngValue - MinEngValue);

		[NotNullValidation("8CE58035-7538-40D4-8E87-2DD590FF051B")]
		public ByteOrder ByteOrder
		{
			get
			{
				// A stored order that is not allowed for the current data type is not returned;
				// the type's default order is used instead.
				if (ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(this.DataType).Contains(_byteOrder))
				{
					return _byteOrder;
				}

				return ValidModbusTypeByteOrdering.GetDefaultModbusTypeByteOrdering(this.DataType);
			}
			set
			{
				_byteOrder = value;
			}
		}

		public Unit Unit
		{
			get
			{
				// Without a data entity id, the unit counts only if a component is attached and
				// the unit belongs to that component's physical quantity's units group.
				if (this.DataEntityIdentifierId == null)
				{
					var physicalQuantity = this.ScalarComponent?.PhysicalQuantity;

					if (physicalQuantity is null || _unit is null || !_unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
					{
						return null;
					}
				}

				return _unit;
			}
			set
			{
				_unit = value;
			}
		}

		public Rectifier Rectifier
		{
			get
			{
				try
				{
					// Without a data entity id, the rectifier is returned only when it is
					// compatible with the attached component's preferred rectifier; any exception
					// while checking also yields null.
					if (this.DataEntityIdentifierId == null && (this.ScalarComponent?.PreferredRectifier is null ||
						!this.ScalarComponent.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier)))
					{
						return null;
					}
				}
				catch (Exception)
				{
					// Catching this exception because of to DataEntityIdentifierId potentially provide non-existent id.
					return null;
				}

				return _rectifier;
			}
			set
			{
				_rectifier = value;
			}
		}


		#endregion

		#region Constructors
		public DataMapping(IScalarComponent scalarComponent)
			: this()
		{
			this.ScalarComponent = scalarComponent;
			// Overrides whatever the ScalarComponent setter chose, so a new mapping always starts
			// with the component's preferred rectifier.
			this.Rectifier = this.ScalarComponent?.PreferredRectifier;

			if (this.ScalarComponent is not null)
			{
				this.Unit = this.ScalarComponent.PhysicalQuantity.DefaultUnit;
			}
		}

		public DataMapping()
		{
			Initialize();
		}

		public DataMapping(Guid id)
			: base(id)
		{
			Initialize();
		}

		#endregion

		#region ConfigurationNode
		public override bool AddChild(IConfigurationNode childObj)
		{
			return false;
		}

		public override object Clone(ConfigCloneManager cloneManager)
		{
			// The parameterless constructor leaves the clone without a component, so
			// DataEntityIdentifierId can be assigned without the setter throwing.
			var clone = new DataMapping();

			CopyTo(clone);

			clone.DestinationAddress = this.DestinationAddress;
			clone.DataEntityIdentifierId = this.DataEntityIdentifierId;
			clone.DataType = this.DataType;
			clone.MinFieldbusValue = this.MinFieldbusValue;
			clone.MaxFieldbusValue = this.MaxFieldbusValue;
			clone.MaxEngValue = this.MaxEngValue;
			clone.MinEngValue = this.MinEngValue;
			// Copies the effective order returned by the getter, not the raw stored field.
			clone.ByteOrder = this.ByteOrder;
			clone.MemorySpace = this.MemorySpace;

			return clone;
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{ }

		protected override void RemoveReference(ConfigurationNode objectToRemove, List<IConfigurationNode> modifiedObjects)
		{ }

		#endregion

		#region Methods

		private void Initialize()
		{
			this.DestinationAddress = 0;
			// Fields are written directly, so the DataType validation is bypassed for the default.
			_dataType = DEFAULT_DATA_TYPE;
			this.MemorySpace = DEFAULT_MEMORY_SPACE;
			_byteOrder = DEFAULT_BYTE_ORDER;
			// The ranges default only for integer types; fieldbus limits span the full range
			// reported for the data type.
			this.MinEngValue = this.DataType.IsIntegerType() ? 0 : null;
			this.MaxEngValue = this.DataType.IsIntegerType() ? 5000 : null;
			this.MaxFieldbusValue = this.DataType.IsIntegerType() ? (decimal)this.DataType.GetMaxValue() : null;
			this.MinFieldbusValue = this.DataType.IsIntegerType() ? (decimal)this.DataType.GetMinValue() : null;
			this.Unit = null;
			this.Rectifier = null;
		}

		#endregion
	}
}
