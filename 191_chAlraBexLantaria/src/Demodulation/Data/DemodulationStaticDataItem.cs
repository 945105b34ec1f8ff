/*
 * Base for single-value items, where speed is one optional value rather than a start and end pair.
 * A null speed means speed is not available and reads as 0.
 */
using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Demodulation.Data
{
	[ProtoContract]
	public abstract class DemodulationStaticDataItem : DemodulationDataItem, ILantariaStaticDataItem
	{
		#region Fields

		[ProtoMember(1)]
		private readonly float? _speed;

		#endregion

		#region Constructors

		protected DemodulationStaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
			DemodulationDataFlags flags, float? speed)
			: base(identifier, timeStamp, flags)
		{
			_speed = speed;
		}

		protected DemodulationStaticDataItem()
		{
		}

		#endregion

		#region Override LantariaStaticDataItem

		public override bool IsSpeedAvailable
		{
			get { return _speed.HasValue; }
		}

		public override float Speed
		{
			get { return _speed.GetValueOrDefault(); }
		}

		/// <summary>
		/// Returns null when the subclass's configuration does not implement IStaticDataEntity,
		/// since the scalar item resolves it with an as cast.
		/// </summary>
		IStaticDataEntity ILantariaStaticDataItem.Configuration
		{
			get { return GetConfiguration<IStaticDataEntity>(); }
		}		

		#endregion

		#region Override DataItem

		/// <summary>
		/// Applies the same flag-to-quality mapping as the base class.
		/// </summary>
		protected override LantariaQuality GetQuality()
		{
			return DataFlags.ToLantariaQuality();
		}

		#endregion
	}
}
