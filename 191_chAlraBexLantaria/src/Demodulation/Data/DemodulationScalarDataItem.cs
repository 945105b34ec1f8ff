/*
 * Holds a single float measurement with its flags and optional speed, linked to a scalar
 * demodulation data entity. The value is nullable so a missing measurement stays distinct from
 * zero. The configuration entity is not serialized, so a deserialized item has none until it is
 * set through the interface property.
 */
using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Demodulation.Data
{
	[ProtoContract]
	public sealed class DemodulationScalarDataItem : DemodulationStaticDataItem, ILantariaScalarDataItem
	{
		#region Private Members

		private const int SERIALIZATION_SIZE = 20;
		[ProtoMember(1)] private readonly float? _value;

		#endregion

		#region Public Properties
		/// <summary>
		/// Gives 0 when there is no measurement; HasMeasurement tells the two cases apart.
		/// </summary>
		public float Value
		{
			get { return _value.GetValueOrDefault(); }
		}

		[ProtoIgnore]
		public IDemodulationScalarDataEntity Configuration { get; private set; }
		[ProtoIgnore]
		IScalarDataEntity ILantariaScalarDataItem.Configuration
		{
			get { return GetConfiguration<IScalarDataEntity>(); }
			set { SetConfiguration(value); }
		}

		#endregion

		#region DatatemItem overrides

		public override DataType DataType
		{
			get { return DataType.Scalar; }
		}

		public override bool HasMeasurement
		{
			get { return _value.HasValue; }
		}

		public override long DataSize
		{
			// A measured item counts 20 plus 4 bytes for the float, 24 in all, and an empty one
			// counts 20.
			get { return HasMeasurement ? (SERIALIZATION_SIZE + sizeof (float)) : SERIALIZATION_SIZE; }
		}

		#endregion

		#region Constructors

		public DemodulationScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
			float? value, DemodulationDataFlags flags, float? speed)
			: base(identifier, timeStamp, flags, speed)
		{
			_value = value;
		}

		public DemodulationScalarDataItem(IDemodulationScalarDataEntity entity, DateTime timeStamp,
			float? value, DemodulationDataFlags flags, float? speed)
			: this(entity.Identifier, timeStamp, value, flags, speed)
		{
			Configuration = entity;
		}

		public DemodulationScalarDataItem()
		{
		}

		#endregion
		protected override T GetConfiguration<T>()
		{
			return Configuration as T;
		}

		/// <summary>
		/// Because of the as cast, an entity that is not an IDemodulationScalarDataEntity sets
		/// Configuration to null instead of throwing.
		/// </summary>
		protected override void SetConfiguration<T>(T configuration)
		{
			var entity = configuration as IDemodulationScalarDataEntity;
			Configuration = entity;
		}

	}
}
