namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    /// <summary>
    /// Aggregate counts for the requested tags and month. TotalDataCount is returned separately and
    /// is not computed here from the three state counts.
    /// </summary>
    public class TagDataChangeCountDto
    {
        /// <summary>
        /// 全量数据统计量
        /// </summary>
        public int TotalDataCount { get; set; }

        /// <summary>
        /// 待变养统计
        /// </summary>
        public int BeforeDataChangeCount { get; set; }

        /// <summary>
        /// 已变养统计
        /// </summary>
        public int AfterDataChangeCount { get; set; }

        /// <summary>
        /// 无变养统计
        /// </summary>
        public int NoDataChangeCount { get; set; }
    }
}
