/*
 * Works out how many data files are needed to cover a total span when each file covers a fixed
 * span. Both spans are durations measured either as data size in megabytes or as time in
 * milliseconds. The result is null when the two spans use different kinds of quantity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

public class OfflineDataStorageHelper
{
    public const string EXAMPLE_DB_NAME = "Example";

    public static int? GetNumberOfDataFiles(Duration totalDataSpan, Duration dataFileTimeSpan)
    {
        int? numberOfDataFiles = null;

        if (totalDataSpan.Unit.GetUnitQuantity() == dataFileTimeSpan.Unit.GetUnitQuantity())
        {
            numberOfDataFiles = 1;

            var dataFileUnitQuantity = dataFileTimeSpan.Unit.GetUnitQuantity() == DurationUnitQuantity.DataSize
                ? dataFileTimeSpan.ToMegabytes()
                : dataFileTimeSpan.ToTimeSpan().TotalMilliseconds;

            // A zero-sized file span would divide by zero, so in that case the result stays at 1.
            if (!dataFileUnitQuantity.AlmostEquals(0.0))
            {
                var result = (totalDataSpan.Unit.GetUnitQuantity() == DurationUnitQuantity.DataSize
                    ? totalDataSpan.ToMegabytes()
                    : totalDataSpan.ToTimeSpan().TotalMilliseconds) / dataFileUnitQuantity;

                // The quotient is truncated and then rounded up unless it is almost whole. For
                // example, a 10 h total with 3 h files gives 3.33, truncates to 3, and becomes 4.
                numberOfDataFiles = (int)result;
                if (!result.AlmostEquals(numberOfDataFiles.Value))
                {
                    numberOfDataFiles++;
                }

                // A total much smaller than the file span truncates to 0, or 1 after rounding up,
                // and this clamp keeps the minimum at one file.
                if (numberOfDataFiles < 1)
                {
                    numberOfDataFiles = 1;
                }
            }
        }

        return numberOfDataFiles;
    }

}
