/*
 * Base for items that carry an optional speed, which is serialized as field 1; Speed reads 0 when
 * absent. Configuration is resolved through the derived GetConfiguration.
 */
using System;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
	[ProtoContract]
	public abstract class HydroStaticDataItem : HydroDataItem, ILantariaStaticDataItem
	{
		[ProtoMember(1)]
		readonly float? m_speed;

		public override bool IsSpeedAvailable => m_speed != null;

		public override Single Speed => m_speed ?? 0;

		/// <summary>
		/// In HydroScalarDataItem, the as-cast makes this null unless the stored entity is a
		/// HydroStaticDataEntity.
		/// </summary>
		public IStaticDataEntity Configuration => GetConfiguration<HydroStaticDataEntity>();

		/// <summary>
		/// 1 byte for the presence flag, plus 4 bytes when a speed is stored.
		/// </summary>
		public override long DataSize => (m_speed == null ? 1 : 1 + 4) + base.DataSize;


		protected HydroStaticDataItem(
			ILantariaDataEntityIdentifier identifier,
			DateTime timeStamp,
			DataFlags dataFlags,
			Single? speed)
			: base(identifier, timeStamp, dataFlags)
		{
			m_speed = speed;
		}

		protected HydroStaticDataItem()
		{
		}
	}
}
