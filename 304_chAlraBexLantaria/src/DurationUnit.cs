/*
 * Units stored in a byte for spans measured either in time or in data size. DurationUnitQuantity
 * tells which of the two kinds applies; Undefined is 10.
 */
namespace ch.AlraBex.Lantaria
{
    public enum DurationUnit : byte
    {
        Year = 0,
        Month = 1,
        Week = 2,
        Day = 3,
        Hour = 4,
        Minute = 5,
        Second = 6,
        Millisecond = 7,
        Megabyte = 8,
        Gigabyte = 9,
        Undefined = 10
    }

    public enum DurationUnitQuantity
    {
        Time = 0,
        DataSize = 1
    }
}
