/*
 * Holds a series' point counts after and before decimation, copied from a DecimationInformation,
 * and compares instances by those two counts only.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Series;
public class DataEntitySeriesDataDecimationInfo : ISeriesDataDecimationInfo, IEquatable<DataEntitySeriesDataDecimationInfo>
{
    public int DecimatedCount { get; }
    public int UndecimatedCount { get; }

    /// <summary>
    /// True whenever the counts differ. For example, 500 decimated of 10000 gives true, while 800
    /// of 800 gives false.
    /// </summary>
    public bool IsDataDecimated
    {
        get { return DecimatedCount != UndecimatedCount; }
    }

    public DataEntitySeriesDataDecimationInfo(DecimationInformation decimationInformation)
    {
        DecimatedCount = decimationInformation.DecimatedCount;
        UndecimatedCount = decimationInformation.UndecimatedCount;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        DataEntitySeriesDataDecimationInfo typedObject = obj as DataEntitySeriesDataDecimationInfo;
        return typedObject is not null && Equals(typedObject);
    }

    public bool Equals(DataEntitySeriesDataDecimationInfo other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return DecimatedCount == other.DecimatedCount && UndecimatedCount == other.UndecimatedCount;
    }

    public override int GetHashCode()
    {
        // Multiplication binds before XOR, so 10 decimated and 20 undecimated give 3970 ^ 20.
        // Overflowing products wrap unless checked arithmetic is enabled.
        return DecimatedCount * 397 ^ UndecimatedCount;
    }
}
