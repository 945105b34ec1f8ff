/*
 * Defines Hour, Day and Month time units numbered 1 to 3.
 */
namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class TagImportCountConstant
    {
    }

    public enum TimeUnitType
    {
        Hour = 1,
        Day = 2,
        Month = 3
    }
}
