/*
 * A scalar DMS item holding one optional float reading; a null reading means there is no
 * measurement, which HasMeasurement reports. The configuration entity is excluded from
 * serialization and kept in a single field. That field is reached through both the DMS-specific
 * and the common Configuration property, each using type-checked casts in GetConfiguration and
 * SetConfiguration.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Data.Dms
{
	[ProtoContract]
	public sealed class DmsScalarDataItem : DmsStaticDataItem, Common.Configuration.Items.Data.ILantariaScalarDataItem
	{
		#region Fields ................................................................................

		#region m_value

		[ProtoMember(1)]
		private readonly float? m_value;

		#endregion

		#region m_configuration

		/// <summary>
		/// Not serialized, so after deserialization this stays null until a Configuration setter
		/// assigns it.
		/// </summary>
		[ProtoIgnore]
		private Configuration.Dms.IDmsScalarDataEntity m_configuration;

		#endregion

		#endregion

		#region Properties ............................................................................

		public float Value
		{
			// Reads as 0 when there is no reading; callers must check HasMeasurement to tell a
			// real zero from a missing value.
			get { return this.m_value ?? default(float); }
		}

		public Configuration.Dms.IDmsScalarDataEntity Configuration
		{
			get { return this.GetConfiguration<Configuration.Dms.IDmsScalarDataEntity>(); }
			// SetConfiguration casts with as, so an entity that does not implement
			// IDmsScalarDataEntity leaves the configuration null.
			set { this.SetConfiguration(value); }
		}

		IScalarDataEntity Common.Configuration.Items.Data.ILantariaScalarDataItem.Configuration
		{
			get { return this.GetConfiguration<IScalarDataEntity>(); }
			set { this.SetConfiguration(value); }
		}

		public override Common.Configuration.DataType DataType
		{
			get { return Common.Configuration.DataType.Scalar; }
		}

		public override bool HasMeasurement
		{
			get { return this.m_value.HasValue; }
		}

		public override long DataSize
		{
			// Always 4 bytes, the size of one float, even when no reading is present.
			get { return 4L; }
		}

		#endregion

		#region Constructors ..........................................................................

		/// <summary>
		/// Takes the identifier from the entity and also keeps the entity, so Configuration is
		/// available without a later assignment.
		/// </summary>
		public DmsScalarDataItem(Configuration.Dms.IDmsScalarDataEntity entity, DateTime timeStamp, float? value, DmsDataFlags flags, float? speed)
			: this(entity.Identifier, timeStamp, value, flags, speed)
		{
			this.m_configuration = entity;
		}

		public DmsScalarDataItem(Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value, DmsDataFlags flags, float? speed)
			: base(identifier, timeStamp, flags, speed)
		{
			this.m_value = value;
		}

		#endregion

		#region Constructors required for Xml Serialization ..........................................

		public DmsScalarDataItem()
		{
		}

		#endregion

		#region Methods implementing abstract behaviour ...............................................

		protected override T GetConfiguration<T>()
		{
			// Yields null when the stored entity is absent or does not implement T.
			return this.m_configuration as T;
		}

		protected override void SetConfiguration<T>(T configuration)
		{
			this.m_configuration = configuration as Configuration.Dms.IDmsScalarDataEntity;
		}

		#endregion
	}
}
