/*
 * Query criteria for the by-day import-count endpoint. The DefaultValue attributes are only
 * metadata and set nothing; the initializer is what leaves DataUnit as "Day" when the request
 * omits it.
 */
using System;
using System.ComponentModel;

namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class TagImportCountCriteriaDto
    {
        /// <summary>
        /// 按天数进行展示，必须提供的参数
        /// </summary>
        [DefaultValue("5013b74b-19fd-410f-af7f-97588c48ab0d")]
        public Guid TagId { get; set; }

        /// <summary>
        /// 格式：yyyyMM 或 yyyyMMdd
        /// </summary>
        [DefaultValue(202404)]
        public int YearMonth { get; set; }

        /// <summary>
        /// 统计单位，分为按天，按小时，按月
        /// </summary>
        [DefaultValue("Day")]
        public string DataUnit { get; set; } = "Day";
    }
}
