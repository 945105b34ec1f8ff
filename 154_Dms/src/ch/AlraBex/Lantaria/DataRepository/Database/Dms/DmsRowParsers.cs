using System;
using System.Data;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	internal abstract class DmsRowParser<TEntity> : IRowParser where TEntity : class, IDataEntity
	{
		private readonly DataEntityCache m_dataEntityCache;

		protected DmsRowParser(DataEntityCache dataEntityCache)
		{
			if (dataEntityCache == null)
			{
				throw new ArgumentNullException("dataEntityCache");
			}
			m_dataEntityCache = dataEntityCache;
		}

		protected abstract ILantariaDataItem Parse(IDataReader reader, TEntity entity, DateTime timeStamp);

		public TItem ParseRow<TItem>(IDataReader reader) where TItem : class, ILantariaItem
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			Guid entityId = reader.GetGuid(1);
			TEntity entity = m_dataEntityCache.GetEntityForActiveConfiguration(entityId) as TEntity;
			if (entity == null)
			{
				throw new FormatException("Cannot find " + typeof(TEntity).Name);
			}
			DateTime timeStamp = new DateTime(reader.GetDateTime(0).Ticks, DateTimeKind.Utc);
			ILantariaDataItem item = Parse(reader, entity, timeStamp);
			if (!(item is TItem result))
			{
				throw new NotSupportedException();
			}
			return result;
		}

		protected static float? GetFloat(IDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? null : reader.GetFloat(index);
		}

		protected static DmsDataFlags GetFlags(IDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? default(DmsDataFlags) : (DmsDataFlags)Convert.ToUInt32(reader.GetValue(index));
		}

		protected static SeverityLevel GetSeverityLevel(IDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? default(SeverityLevel) : (SeverityLevel)reader.GetByte(index);
		}

		protected static T Deserialize<T>(IDataReader reader, int index) where T : DmsDataItem
		{
			if (reader.IsDBNull(index))
			{
				throw new FormatException("Missing data of " + typeof(T).Name);
			}
			long length = reader.GetBytes(index, 0L, null, 0, 0);
			byte[] buffer = new byte[length];
			reader.GetBytes(index, 0L, buffer, 0, (int)length);
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				return ProtoBuf.Serializer.Deserialize<T>(stream);
			}
		}
	}

	internal class DmsScalarDataParser : DmsRowParser<IDmsScalarDataEntity>
	{
		public DmsScalarDataParser(DataEntityCache dataEntityCache)
			: base(dataEntityCache)
		{
		}

		protected override ILantariaDataItem Parse(IDataReader reader, IDmsScalarDataEntity entity, DateTime timeStamp)
		{
			DmsScalarDataItem item = new DmsScalarDataItem(entity, timeStamp, GetFloat(reader, 3), GetFlags(reader, 7), GetFloat(reader, 5));
			item.SeverityLevel = GetSeverityLevel(reader, 4);
			return item;
		}
	}

	internal class DmsVectorDataParser : DmsRowParser<IDmsVectorDataEntity>
	{
		public DmsVectorDataParser(DataEntityCache dataEntityCache)
			: base(dataEntityCache)
		{
		}

		protected override ILantariaDataItem Parse(IDataReader reader, IDmsVectorDataEntity entity, DateTime timeStamp)
		{
			float? amplitude = GetFloat(reader, 3);
			float? phase = GetFloat(reader, 4);
			LantariaPolarValue? value = (amplitude.HasValue && phase.HasValue) ? new LantariaPolarValue(amplitude.Value, phase.Value) : null;
			DmsVectorDataItem item = new DmsVectorDataItem(entity, timeStamp, value, GetFlags(reader, 6), GetFloat(reader, 7));
			item.SeverityLevel = GetSeverityLevel(reader, 5);
			return item;
		}
	}

	internal class DmsFrequencyLineDataParser : DmsRowParser<IDmsFrequencyLineDataEntity>
	{
		public DmsFrequencyLineDataParser(DataEntityCache dataEntityCache)
			: base(dataEntityCache)
		{
		}

		protected override ILantariaDataItem Parse(IDataReader reader, IDmsFrequencyLineDataEntity entity, DateTime timeStamp)
		{
			float? amplitude = GetFloat(reader, 3);
			float? frequency = GetFloat(reader, 4);
			LantariaFrequencyLineValue? value = (amplitude.HasValue && frequency.HasValue) ? new LantariaFrequencyLineValue(amplitude.Value, frequency.Value) : null;
			DmsFrequencyLineDataItem item = new DmsFrequencyLineDataItem(entity, timeStamp, value, GetFlags(reader, 6), GetFloat(reader, 7));
			item.SeverityLevel = GetSeverityLevel(reader, 5);
			return item;
		}
	}

	internal class DmsPhasorDataParser : DmsRowParser<IDmsPhasorDataEntity>
	{
		public DmsPhasorDataParser(DataEntityCache dataEntityCache)
			: base(dataEntityCache)
		{
		}

		protected override ILantariaDataItem Parse(IDataReader reader, IDmsPhasorDataEntity entity, DateTime timeStamp)
		{
			float? amplitude = GetFloat(reader, 3);
			float? phase = GetFloat(reader, 4);
			float? frequency = GetFloat(reader, 5);
			LantariaPhasorValue? value = (amplitude.HasValue && phase.HasValue && frequency.HasValue) ? new LantariaPhasorValue(amplitude.Value, phase.Value, frequency.Value) : null;
			DmsPhasorDataItem item = new DmsPhasorDataItem(entity, timeStamp, value, GetFlags(reader, 7), GetFloat(reader, 8));
			item.SeverityLevel = GetSeverityLevel(reader, 6);
			return item;
		}
	}

	internal class DmsBlobDataParser<TDataItem, TEntity> : DmsRowParser<TEntity> where TDataItem : DmsDataItem where TEntity : class, IDataEntity
	{
		public DmsBlobDataParser(DataEntityCache dataEntityCache)
			: base(dataEntityCache)
		{
		}

		protected override ILantariaDataItem Parse(IDataReader reader, TEntity entity, DateTime timeStamp)
		{
			TDataItem item = Deserialize<TDataItem>(reader, 6);
			((ILantariaDataItem)item).Configuration = entity;
			return item;
		}
	}

	internal class DmsOrbitDataParser : DmsRowParser<IDmsUnfilteredOrbitDataEntity>
	{
		public DmsOrbitDataParser(DataEntityCache dataEntityCache)
			: base(dataEntityCache)
		{
		}

		protected override ILantariaDataItem Parse(IDataReader reader, IDmsUnfilteredOrbitDataEntity entity, DateTime timeStamp)
		{
			DmsWaveformDataItem xWaveformDataItem = Deserialize<DmsWaveformDataItem>(reader, 6);
			DmsWaveformDataItem yWaveformDataItem = Deserialize<DmsWaveformDataItem>(reader, 7);
			DmsOrbitDataItem item = new DmsOrbitDataItem(entity, timeStamp, xWaveformDataItem, yWaveformDataItem);
			item.SeverityLevel = GetSeverityLevel(reader, 3);
			return item;
		}
	}
}
