/*
 * Holds one optional float reading, with speed kept by the base class; Value reads 0 when absent,
 * so HasMeasurement is what tells a missing reading from a zero. Configuration is not serialized
 * and is set by the entity constructor or SetConfiguration.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using System;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
	[ProtoContract]
	public class HydroScalarDataItem : HydroStaticDataItem, ILantariaScalarDataItem
	{
		/// <summary>
		/// Presence flag byte: DataSize adds 5 when a value exists and 1 otherwise, on top of the
		/// base size.
		/// </summary>
		private const int LOCAL_SIZE = 1;

		[ProtoMember(1)]
		readonly float? m_value;

		[ProtoIgnore]
		HydroScalarDataEntity m_configuration;

		public override DataType DataType { get; } = DataType.Scalar;

		public override HydroDataType HydroDataType { get; } = HydroDataType.ScalarData;

		public override bool HasMeasurement { get { return m_value.HasValue; } }
		public HydroScalarDataEntity Configuration
		{
			get { return m_configuration; }
		}

		public override long DataSize
		{
			get
			{
				var form = HasMeasurement ? 4 + LOCAL_SIZE : LOCAL_SIZE;

				return base.DataSize + form;
			}
		}

		public Single Value { get { return m_value ?? 0; } }

		/// <summary>
		/// The interface setter goes through SetConfiguration, so a value that is not a
		/// HydroScalarDataEntity leaves the configuration null.
		/// </summary>
		IScalarDataEntity ILantariaScalarDataItem.Configuration { get { return GetConfiguration<IScalarDataEntity>(); } set { SetConfiguration(value); } }

		public HydroScalarDataItem(
			ILantariaDataEntityIdentifier identifier,
			DateTime timeStamp,
			DataFlags dataFlags,
			float? value,
			float? speed)
			: base(identifier, timeStamp, dataFlags, speed)
		{
			m_value = value;
		}

		/// <summary>
		/// Reads the identifier from entity, so entity must be non-null.
		/// </summary>
		public HydroScalarDataItem(
			HydroScalarDataEntity entity,
			DateTime timeStamp,
			DataFlags dataFlags,
			float? value,
			float? speed)
			: this(entity.Identifier, timeStamp, dataFlags, value, speed)
		{
			m_configuration = entity;
		}

		public HydroScalarDataItem()
		{
		}

		protected override T GetConfiguration<T>()
		{
			return Configuration as T;
		}

		protected override void SetConfiguration<T>(T configuration)
		{
			m_configuration = configuration as HydroScalarDataEntity;
		}
	}
}
