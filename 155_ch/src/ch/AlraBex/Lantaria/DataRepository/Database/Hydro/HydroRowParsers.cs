using System;
using System.Data;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro;
internal abstract class HydroRowParser<TEntity> : IRowParser
    where TEntity : class, IDataEntity
{
    private readonly DataEntityCache m_dataEntityCache;

    protected HydroRowParser(DataEntityCache dataEntityCache)
    {
        if (dataEntityCache == null) throw new ArgumentNullException(nameof(dataEntityCache));

        m_dataEntityCache = dataEntityCache;
    }

    protected abstract ILantariaDataItem Parse(IDataReader reader, TEntity entity, DateTime timeStamp);

    public TItem ParseRow<TItem>(IDataReader reader)
        where TItem : class, ILantariaItem
    {
        if (reader == null)
            throw new ArgumentNullException(nameof(reader));

        var hydroIndex = reader.GetInt32(1);
        var entityId = IntegerToGuidHelper.Concat(m_dataEntityCache.GetActiveConfiguration().Id, hydroIndex);
        var entity = m_dataEntityCache.GetEntityForActiveConfiguration(entityId) as TEntity;
        if (entity == null)
            throw new FormatException("Cannot find " + typeof(TEntity).Name);

        var timeStamp = new DateTime(reader.GetDateTime(0).Ticks, DateTimeKind.Utc);

        return (TItem)(object)Parse(reader, entity, timeStamp);
    }

    protected static float? GetFloat(IDataReader reader, int index)
    {
        return reader.IsDBNull(index) ? null : reader.GetFloat(index);
    }

    protected static DataFlags GetFlags(IDataReader reader, int index)
    {
        return reader.IsDBNull(index) ? default : (DataFlags)(uint)reader.GetInt32(index);
    }

    protected static SeverityLevel GetSeverityLevel(IDataReader reader, int index)
    {
        return reader.IsDBNull(index) ? default : (SeverityLevel)reader.GetByte(index);
    }
}

internal class HydroPoleDataParser : HydroRowParser<HydroPoleDataEntity>
{
    public HydroPoleDataParser(DataEntityCache dataEntityCache) : base(dataEntityCache)
    {
    }

    protected override ILantariaDataItem Parse(IDataReader reader, HydroPoleDataEntity entity, DateTime timeStamp)
    {
        int? poleNumber = reader.IsDBNull(5) ? null : reader.GetInt32(5);
        var item = new HydroPoleDataItem(entity, timeStamp, GetFlags(reader, 7), GetFloat(reader, 3), GetFloat(reader, 4), poleNumber, GetFloat(reader, 8));
        item.SeverityLevel = GetSeverityLevel(reader, 6);
        return item;
    }
}

internal class HydroScalarDataParser : HydroRowParser<HydroScalarDataEntity>
{
    public HydroScalarDataParser(DataEntityCache dataEntityCache) : base(dataEntityCache)
    {
    }

    protected override ILantariaDataItem Parse(IDataReader reader, HydroScalarDataEntity entity, DateTime timeStamp)
    {
        var item = new HydroScalarDataItem(entity, timeStamp, GetFlags(reader, 5), GetFloat(reader, 3), GetFloat(reader, 6));
        item.SeverityLevel = GetSeverityLevel(reader, 4);
        return item;
    }
}

internal class HydroVectorDataParser : HydroRowParser<HydroVectorDataEntity>
{
    public HydroVectorDataParser(DataEntityCache dataEntityCache) : base(dataEntityCache)
    {
    }

    protected override ILantariaDataItem Parse(IDataReader reader, HydroVectorDataEntity entity, DateTime timeStamp)
    {
        var amplitude = GetFloat(reader, 3);
        var phase = GetFloat(reader, 4);
        LantariaPolarValue? value = amplitude.HasValue && phase.HasValue ? new LantariaPolarValue(amplitude.Value, phase.Value) : null;
        var item = new HydroVectorDataItem(entity, timeStamp, GetFlags(reader, 6), value, GetFloat(reader, 7));
        item.SeverityLevel = GetSeverityLevel(reader, 5);
        return item;
    }
}

internal class HydroBlobDataParser<TDataItem, TEntity> : HydroRowParser<TEntity>
    where TDataItem : HydroDataItem
    where TEntity : class, IDataEntity
{
    public HydroBlobDataParser(DataEntityCache dataEntityCache) : base(dataEntityCache)
    {
    }

    protected override ILantariaDataItem Parse(IDataReader reader, TEntity entity, DateTime timeStamp)
    {
        if (reader.IsDBNull(6))
            throw new FormatException("Missing data of " + typeof(TDataItem).Name);

        var length = reader.GetBytes(6, 0, null, 0, 0);
        var buffer = new byte[length];
        reader.GetBytes(6, 0, buffer, 0, (int)length);

        TDataItem item;
        using (var stream = new MemoryStream(buffer))
        {
            item = ProtoBuf.Serializer.Deserialize<TDataItem>(stream);
        }
        ((ILantariaDataItem)item).Configuration = entity;
        return item;
    }
}
