/*
 * Three row parsers turn the current row of an SQL Anywhere data reader into a Cm frequency line,
 * scalar or spectrum data item. Each one requires an SADataReader and reads an integer index from
 * column 1. It combines that index with the active configuration's Id to find the entity in the
 * shared DataEntityCache. It then reads a timestamp from column 0 and the type-specific columns by
 * fixed ordinal, using GetIfNotNull for nullable columns. The finished item is cast to TItem
 * through object, so the caller's TItem must match the parser's item type.
 */
using System;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Cm;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
// Parser for frequency line data
internal class IFrequencyLineDataParser : IRowParser
{
    /// <summary>
    /// Supplies both the active configuration and the entity lookup, so rows are resolved against
    /// whichever configuration is active when the row is parsed.
    /// </summary>
    private readonly DataEntityCache m_dataEntityCache;

    public IFrequencyLineDataParser(DataEntityCache dataEntityCache)
    {
        if (dataEntityCache == null) throw new ArgumentNullException(nameof(dataEntityCache));

        m_dataEntityCache = dataEntityCache;
    }

    // Parses a data row into a CmFrequencyLineDataItem
    public TItem ParseRow<TItem>(IDataReader baseReader)
        where TItem : class, ILantariaItem
    {
        // The pattern both tests the type and binds the reader; a null reader or any other
        // IDataReader implementation is rejected.
        if (baseReader is not SADataReader reader)
            throw new ArgumentNullException(nameof(baseReader));

        var cmIndex = reader.GetInt32(1);
        var entityId = IntegerToGuidHelper.Concat(m_dataEntityCache.GetActiveConfiguration().Id, cmIndex);
        // Because of the as cast, a missing entity and an entity of another type both come out as
        // null and raise the same FormatException.
        var frequencyLineDataEntity = m_dataEntityCache.GetEntityForActiveConfiguration(entityId) as CmFrequencyLineDataEntity;
        if (frequencyLineDataEntity == null)
            throw new FormatException("Cannot find frequency line entity");

        // Copying only the ticks relabels the value as UTC without converting it, so a stored
        // 12:00 becomes 12:00 UTC and is not shifted.
        var timeStamp = new DateTime(reader.GetDateTime(0).Ticks, DateTimeKind.Utc);

        // Column layout for this table is 3 frequency, 4 amplitude, 5 severity, 6 alert and 7
        // flags.
        var frequency = reader.GetIfNotNull(3, (r, i) => r.GetFloat(i));
        var amplitude = reader.GetIfNotNull(4, (r, i) => r.GetFloat(i));
        var severityLevel = (SeverityLevel)reader.GetIfNotNull(5, (r, i) => r.GetByte(i));
        float? alert = reader.GetIfNotNull(6, (r, i) => r.GetFloat(i));
        var dataFlags = reader.GetIfNotNull(7, (r, i) => (DataFlags)r.GetUInt32(i));

        // Takes amplitude before frequency, so keep this argument order when editing.
        var frequencyLine = new LantariaFrequencyLineValue(amplitude, frequency);
        var retVal = new CmFrequencyLineDataItem(frequencyLineDataEntity, timeStamp, frequencyLine, dataFlags, alert);

        // Severity is assigned to the item after construction rather than passed in.
        retVal.SeverityLevel = severityLevel;

        // The cast through object lets the concrete item be returned as the generic TItem; a TItem
        // that does not fit throws InvalidCastException.
        return (TItem)(object)retVal;
    }
}

// Parser for scalar data
internal class IScalarDataParser : IRowParser
{
    private readonly DataEntityCache m_dataEntityCache;

    public IScalarDataParser(DataEntityCache dataEntityCache)
    {
        if (dataEntityCache == null) throw new ArgumentNullException(nameof(dataEntityCache));

        m_dataEntityCache = dataEntityCache;
    }

    // Parses a data row into a CmScalarDataItem
    public TItem ParseRow<TItem>(IDataReader baseReader)
        where TItem : class, ILantariaItem
    {
        if (baseReader is not SADataReader reader)
            throw new ArgumentNullException(nameof(baseReader));

        // Column layout for this table is 3 value, 4 severity, 5 alert and 6 flags; column 2 is
        // not read.
        var cmIndex = reader.GetInt32(1);
        var entityId = IntegerToGuidHelper.Concat(m_dataEntityCache.GetActiveConfiguration().Id, cmIndex);
        var scalarDataEntity = m_dataEntityCache.GetEntityForActiveConfiguration(entityId) as CmScalarDataEntity;
        if (scalarDataEntity == null)
            throw new FormatException("Cannot find scalar entity");

        var timeStamp = new DateTime(reader.GetDateTime(0).Ticks, DateTimeKind.Utc);

        var value = reader.GetIfNotNull(3, (r, i) => r.GetFloat(i)) as float?;
        var severityLevel = (SeverityLevel)reader.GetIfNotNull(4, (r, i) => r.GetByte(i));
        var alert = reader.GetIfNotNull(5, (r, i) => r.GetFloat(i)) as float?;
        var dataFlags = reader.GetIfNotNull(6, (r, i) => (DataFlags)r.GetUInt32(i));

        var retVal = new CmScalarDataItem(scalarDataEntity, timeStamp, dataFlags, value, alert);

        retVal.SeverityLevel = severityLevel;

        return (TItem)(object)retVal;
    }
}

// Parser for spectrum data
internal class ISpectrumDataParser : IRowParser
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("ISpectrumDataParser");
    private readonly DataEntityCache m_dataEntityCache;

    public ISpectrumDataParser(DataEntityCache dataEntityCache)
    {
        if (dataEntityCache == null) throw new ArgumentNullException(nameof(dataEntityCache));

        m_dataEntityCache = dataEntityCache;
    }

    // Parses a data row into a CmSpectrumDataItem
    public TItem ParseRow<TItem>(IDataReader baseReader)
        where TItem : class, ILantariaItem
    {
        if (baseReader is not SADataReader reader)
            throw new ArgumentNullException(nameof(baseReader));

        var cmIndex = reader.GetInt32(1);
        var entityId = IntegerToGuidHelper.Concat(m_dataEntityCache.GetActiveConfiguration().Id, cmIndex);
        var spectrumDataEntity = m_dataEntityCache.GetEntityForActiveConfiguration(entityId) as CmSpectrumDataEntity;
        if (spectrumDataEntity == null)
            throw new FormatException("Cannot find spectrum entity");

        var timeStamp = new DateTime(reader.GetDateTime(0).Ticks, DateTimeKind.Utc);
        
        float[] spectrum = null;

        // The samples are a blob in column 3, and column 4 holds their count, so the byte length
        // is count times sizeof(float). For example, 1024 samples give a 4096-byte buffer.
        if (!reader.IsDBNull(3))
        {
            var numberOfSamples = reader.GetInt32(4) * sizeof(float);

            var blobBuffer = new byte[numberOfSamples];
            // Copies at most numberOfSamples bytes from offset 0 of the blob into the start of the
            // buffer.
            var bytesRead = reader.GetBytes(3, 0, blobBuffer, 0, numberOfSamples);

            // The buffer is converted before the byte count is checked, so a short read still
            // yields a spectrum and only logs a warning; bytes that were not read stay zero in the
            // new array.
            spectrum = Serializer.ToSingles(blobBuffer, 0);

            if (bytesRead != numberOfSamples)
                _logger.Warning("Read spectrum bytes count does not match stored spectrum bytes count");
        }

        // Span is in column 6, end frequency in column 7 and sampling mode in column 5.
        var span = reader.GetIfNotNull(6, (r, i) => r.GetFloat(i));

        var endFrequency = reader.GetIfNotNull(7, (r, i) => r.GetFloat(i));

        var samplingMode = (SamplingMode)reader.GetIfNotNull(5, (r, i) => r.GetByte(i));
        
        // The alert in column 9 is read only when the column 8 flag is true; false or null leaves
        // alert as null.
        var alertIsDefined = reader.GetIfNotNull(8, (r, i) => r.GetBoolean(i));
        float? alert = null;
        if (alertIsDefined == true)
        {
            alert = reader.GetIfNotNull(9, (r, i) => r.GetFloat(i));
        }

        var dataFlags = reader.GetIfNotNull(10, (r, i) => (DataFlags)r.GetUInt32(i));

        // Unlike the other two parsers, no SeverityLevel is assigned to the spectrum item here.
        var samplingSettings = new CmSamplingSettings(samplingMode, span, endFrequency);

        return (TItem)(object)new CmSpectrumDataItem(spectrumDataEntity, timeStamp, spectrum, samplingSettings, alert, dataFlags);
    }
}
