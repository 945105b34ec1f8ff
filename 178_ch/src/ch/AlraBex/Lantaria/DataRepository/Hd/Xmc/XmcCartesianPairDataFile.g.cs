using System;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

public static class XmcCartesianPairDataFile
{
    public static readonly Version FileVersion = new(1, 0);

    public static readonly int RowSize = XmcStaticDataFile.RowSize + 2 * sizeof(float);

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcCartesianPairDataFile));

    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out XmcDataFlags flags, 
                                out LantariaCartesianValue cartesianValue, out SeverityLevel severityLevel)
    {
        cartesianValue = default;
        if (!XmcStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var offset))
        {
            _logger.Error($"Parsing of {nameof(XmcStaticDataFile)} row failed.");
            return false;
        }

        if (!HdHelper.TryParseCartesianValue(rowBytesWithoutTimestamp, offset, out cartesianValue))
        {
            _logger.Error($"Parsing of {nameof(cartesianValue)} failed, " +
                       $"start offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        return true;
    }

    public static bool TryParseRowCartesianValues(byte[] rowBytesWithoutTimestamp, out float x, out float y)
    {
        y = 0;
        return TryParseRowX(rowBytesWithoutTimestamp, out x) && TryParseRowY(rowBytesWithoutTimestamp, out y);
    }

    public static bool TryParseRowX(byte[] rowBytesWithoutTimestamp, out float x)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmcStaticDataFile.RowSize - sizeof(double), out x);
    }

    public static bool TryParseRowY(byte[] rowBytesWithoutTimestamp, out float y)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmcStaticDataFile.RowSize - sizeof(double) + sizeof(float), out y);
    }
}
