using System;

namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    /// <summary>
    /// Parameter object for the by-day import-count procedure. TimeUnit stays "Hour" unless
    /// assigned.
    /// </summary>
    public class TagParameter
    {
        public Guid TagId { get; set; }
        public int YearMonth { get; set; }
        public string TimeUnit { get; set; } = "Hour";
    }
}
