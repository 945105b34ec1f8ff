/*
 * A vector DMS item holding one optional polar reading; without a reading, Value returns a zero
 * polar value and CartesianValue a zero Cartesian value. The configuration entity is not
 * serialized. The DMS-typed Configuration property reads and writes the field directly, while the
 * common-interface property goes through type-checked GetConfiguration and SetConfiguration on the
 * same field. DataSize is a fixed base plus two floats when a reading exists.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Data.Dms
{
	[ProtoContract]
	public sealed class DmsVectorDataItem : DmsStaticDataItem, Common.Configuration.Items.Data.ILantariaVectorDataItem
	{
		#region Consts .................................................................................

		/// <summary>
		/// Two 4-byte floats for magnitude and angle, added only when a reading exists.
		/// </summary>
		private const int SERIALIZATION_DATA_SIZE = 2 * 4;	// 2 floats
		/// <summary>
		/// Fixed part of DataSize, counted with or without a reading: 28 bytes with a value, 20
		/// without.
		/// </summary>
		private const int SERIALIZATION_BASE_SIZE = 20;

		#endregion

		#region Fields ................................................................................

		#region m_value

		[ProtoMember(1)]
		private readonly LantariaPolarValue? m_value;

		#endregion

		#region m_configuration

		[ProtoIgnore]
		private Configuration.Dms.IDmsVectorDataEntity m_configuration;

		#endregion

		#endregion

		#region Properties ............................................................................

		public LantariaPolarValue Value
		{
			// A missing reading becomes a zero polar value, so HasMeasurement is the only way to
			// tell it from a real zero.
			get { return this.m_value ?? new LantariaPolarValue(0f, 0f); }
		}

        public LantariaCartesianValue CartesianValue
        {
            // Converts only when a reading exists; otherwise it returns the Cartesian origin
            // without calling ConvertToCartesian.
            get { return (this.m_value == null ? new LantariaCartesianValue(0f, 0f) : this.m_value.Value.ConvertToCartesian()); }
        }

		public Configuration.Dms.IDmsVectorDataEntity Configuration
		{
            get { return this.m_configuration; }
            // Assigns directly without the type check, since the parameter already has the DMS
            // entity type.
            set { this.m_configuration = value; }
		}

        IVectorDataEntity Common.Configuration.Items.Data.ILantariaVectorDataItem.Configuration
        {
            get { return this.GetConfiguration<IVectorDataEntity>(); }
            // Goes through SetConfiguration, so an IVectorDataEntity that is not a DMS vector
            // entity leaves the configuration null.
            set { this.SetConfiguration(value); }
        }

		public override Common.Configuration.DataType DataType
		{
			get { return Common.Configuration.DataType.Vector; }
		}

		public override bool HasMeasurement
		{
			get { return this.m_value != null; }
		}

		public override long DataSize
		{
            get { return (this.HasMeasurement == true) ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE; }
		}

		#endregion

		#region Constructors ..........................................................................

		public DmsVectorDataItem(Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue? value, DmsDataFlags flags, float? speed)
			: base(identifier, timeStamp, flags, speed)
		{
			this.m_value = value;
		}

        /// <summary>
        /// Chains to the identifier constructor first, then keeps the entity so Configuration is
        /// set right away.
        /// </summary>
        public DmsVectorDataItem(Configuration.Dms.IDmsVectorDataEntity entity, DateTime timeStamp, LantariaPolarValue? value, DmsDataFlags flags, float? speed)
			: this(entity.Identifier, timeStamp, value, flags, speed)
		{
			this.m_configuration = entity;
		}

		#endregion

		#region Constructors required for Xml Serialization ..........................................

		public DmsVectorDataItem()
		{
		}

		#endregion

		#region Methods implementing abstract behaviour ...............................................

		protected override T GetConfiguration<T>()
		{
			return this.m_configuration as T;
		}

		protected override void SetConfiguration<T>(T configuration)
		{
			// Casts with as, so a mismatched entity clears the field instead of throwing.
			this.m_configuration = configuration as Configuration.Dms.IDmsVectorDataEntity;
		}

		#endregion
	}
}
