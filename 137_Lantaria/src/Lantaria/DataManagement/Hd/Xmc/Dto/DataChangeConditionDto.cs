/*
 * Query-string criteria for the data-change count: tag ids and period.
 */
namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class DataChangeConditionDto
    {
        public string TagIds { get; set; }

        public int YearMonth { get; set; }
    }
}
