using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
	/// <summary>
	/// Represents a vector data item.
	/// </summary>
	/// <remarks>
	/// Here follows the rules for marshaling.
	/// <list type="bullet">
	/// <item><description>
	///  - Configuration item is NOT serialized.
	/// </description></item>
	/// <item><description>
	///  - Computed properties are NOT serialized.
	/// </description></item>
	/// </list>
	/// </remarks>
	/// <threadsafety static="true" instance="false"/>
	[ProtoContract]
	public sealed class XmcVectorDataItem : XmcStaticDataItem, ILantariaVectorDataItem
	{
		// Constant(s).

		private const Int32 SERIALIZATION_DATA_SIZE = 8;
		/// <summary>
		/// Fixed size reported for an item; the 8 bytes of the value are added only when a value is
		/// present.
		/// </summary>
		private const Int32 SERIALIZATION_BASE_SIZE = 20;


		// Field(s).

		[ProtoMember(1)]
		private readonly LantariaPolarValue? m_value;

		/// <summary>
		/// Configuration is not serialized, so a deserialized item has none until it is assigned
		/// again.
		/// </summary>
		[ProtoIgnore]
		private XmcMachineVectorDataEntity m_configuration;


		// Propert(y|ies).

		/// <summary>
		/// Gets the vector value.
		/// </summary>
		/// <value>
		/// The vector value.
		/// </value>
		public LantariaPolarValue Value
		{
			// A missing value reads as a default polar value, so use HasMeasurement to tell it
			// apart from a real zero vector.
			get { return this.m_value ?? new LantariaPolarValue(); }
		}

		/// <summary>
		/// Gets the vector value.
		/// </summary>
		/// <value>
		/// The vector value.
		/// </value>
		public LantariaCartesianValue CartesianValue
		{
			// With no value, a default Cartesian value is returned instead of converting a default
			// polar one.
			get { return this.m_value == null ? new LantariaCartesianValue() : ((LantariaPolarValue) this.m_value).ConvertToCartesian(); }
		}

		/// <summary>
		/// Gets the XMC-specific configuration for this item.
		/// </summary>
		/// <value>
		/// The XMC-specific configuration for this item.
		/// </value>
		public XmcMachineVectorDataEntity Configuration
		{
			get { return this.m_configuration; }
			set { this.m_configuration = value; }
		}

		/// <summary>
		/// Gets or sets the generic configuration for this item.
		/// </summary>
		/// <value>
		/// The generic configuration for this item.
		/// </value>
		IVectorDataEntity ILantariaVectorDataItem.Configuration
		{
			get { return this.GetConfiguration<IVectorDataEntity>(); }
			set { this.SetConfiguration<IVectorDataEntity>(value); }
		}


		/// <summary>
		/// Gets the vector type.
		/// </summary>
		/// <value>
		/// The vector type.
		/// </value>
		public override DataType DataType
		{
			get { return DataType.Vector; }
		}

		/// <summary>
		/// Gets a boolean indicating if the item has a measurement value.
		/// </summary>
		/// <value>
		/// A boolean indicating if the item has a measurement value.
		/// </value>
		public override Boolean HasMeasurement
		{
			get { return this.m_value != null; }
		}

		/// <summary>
		/// Gets the measurement item data size.
		/// </summary>
		/// <value>
		/// The item data size.
		/// </value>
		public override Int64 DataSize
		{
			// Without a value this is the base size of 20; with a value it is 20 + 8 = 28.
			get { return this.m_value == null ? SERIALIZATION_BASE_SIZE : (SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE); }
		}


		// Constructor(s).

		#region Constructor(s).
		/// <summary>
		/// Initializes a new instance of the <see cref="XmcVectorDataItem"/> class.
		/// </summary>
		public XmcVectorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue? value, XmcDataFlags flags, Single? speed)
			: base(identifier, timeStamp, flags, speed)
		{
			this.m_value = value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcVectorDataItem"/> class.
		/// </summary>
		public XmcVectorDataItem(XmcMachineVectorDataEntity entity, DateTime timeStamp, LantariaPolarValue? value, XmcDataFlags flags, Single? speed)
			: this(entity.Identifier, timeStamp, value, flags, speed)
		{
			this.m_configuration = entity;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcVectorDataItem"/> class.
		/// </summary>
		public XmcVectorDataItem()
			: base()
		{
			// For serialization.
		}
		#endregion


		/// <summary>
		/// Tries to retrieve the XMC-specific configuration associated with the item.
		/// </summary>
		/// <returns>
		/// The XMC-specific configuration associated with the item, or <see langword="Nothing"/> if no configuration could be found.
		/// </returns>
		protected override T GetConfiguration<T>()
		{
			return this.m_configuration as T;
		}

		/// <summary>
		/// Associates the specified XMC-specific configuration to the item.
		/// </summary>
		/// <param name="configuration">The configuration to associate.</param>
		protected override void SetConfiguration<T>(T configuration)
		{
			// A configuration of any other type is stored as null, which clears the existing one.
			this.m_configuration = configuration as XmcMachineVectorDataEntity;
		}
	}
}
