/*
 * Carries one optional float reading for a Modbus data entity as a scalar data item serialized
 * with protobuf-net. Only the reading is written to the stream, and the entity configuration is
 * excluded. An item created through the parameterless constructor during deserialization therefore
 * has no configuration until one is assigned through Configuration or SetConfiguration.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Modbus
{
	[ProtoContract]
	public class ModbusDataItem : LantariaDataItem, ILantariaScalarDataItem
	{
		[ProtoMember(1)]
		private readonly float? _value;

		[ProtoIgnore]
		private ModbusDataEntity _configuration;

		/// <summary>
		/// A missing reading yields 0, so use HasMeasurement to tell it apart from a real zero.
		/// </summary>
		public float Value => _value.GetValueOrDefault();

		IStaticDataEntity ILantariaStaticDataItem.Configuration => this._configuration;

		IScalarDataEntity ILantariaScalarDataItem.Configuration
		{
			get => this.GetConfiguration<IScalarDataEntity>();
			set => this.SetConfiguration(value);
		}

		public ModbusDataEntity Configuration
		{
			set => this._configuration = value;
			get => this._configuration;
		}

		public override ch.AlraBex.Lantaria.Common.Configuration.DataType DataType => ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar;

		public override PackageIdentifier Package
		{
			get => ModbusGlobalProvider.PackageId;
		}

		public override bool HasMeasurement
		{
			get => _value.HasValue;
		}

		public override bool IsSpeedAvailable
		{
			get => false;
		}

		public override float Speed
		{
			get => 0f;
		}

		public override long DataSize
		{
			// Four bytes, the size of the single float this item holds.
			get => 4L;
		}

		public ModbusDataItem(ModbusDataEntity entity, DateTime timeStamp, float? value)
			: this(entity.Identifier, timeStamp, value)
		{
			this._configuration = entity;
		}

		public ModbusDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value)
			: base(identifier, timeStamp)
		{
			this._value = value;
		}

		public ModbusDataItem()
		{
		}

		protected override T GetConfiguration<T>() => (object)this._configuration as T;

		/// <summary>
		/// Any value that is not a ModbusDataEntity sets the configuration to null instead of
		/// throwing.
		/// </summary>
		protected override void SetConfiguration<T>(T configuration) => this._configuration = (object)configuration as ModbusDataEntity;
	}
}
