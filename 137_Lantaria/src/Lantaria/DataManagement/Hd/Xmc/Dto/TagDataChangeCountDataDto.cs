/*
 * Per-tag data-change counts split into three buckets; unlike TagDataChangeCountDto it carries a
 * TagId and no total-data count.
 */
using System;

namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class TagDataChangeCountDataDto
    {
        public Guid TagId { get; set; }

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
