/*
 * One import-count row: the tag, the period, the count and the time unit it covers.
 */
using System;

namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class TagImportCountDto
    {
        public Guid TagId { get; set; }

        public int YearMonth { get; set; }

        public int Count { get; set; }

        public string TimeUnit { get; set; }
    }
}
