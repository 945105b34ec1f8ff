/*
 * Free-space threshold given either in MB or as a percentage free, with the MB value taking
 * precedence whenever it is positive; zero or negative in both means no limit.
 */
namespace ch.AlraBex.Lantaria
{
    public class DirectoriesSpaceLimit
    {
        internal string LimitDescription
        {
            get
            {
                if (FreeSpace > 0)
                {
                    return $"{FreeSpace} MB";
                }
                if (PercentageFree > 0)
                {
                    return $"{PercentageFree}%";
                }
                return "none";
            }
        }

        /// <summary>
        /// Free space limit in MB.
        /// </summary>
        public long FreeSpace { get; set; }

        public float PercentageFree { get; set; }

        public bool IsLimitDefined
        {
            get { return FreeSpace > 0 || PercentageFree > 0; }
        }

        internal bool CheckIfLimitIsReached(long availableFreeSpaceInMBytes, long totalSizeInMBytes)
        {
            if (FreeSpace > 0)
            {
                return availableFreeSpaceInMBytes <= FreeSpace;
            }
            // Example: 5000 MB free of 100000 gives 5%, which is reached for PercentageFree 5 or
            // more; a zero total makes the float quotient infinite or NaN, so the limit is never
            // reached.
            return PercentageFree > 0 && (availableFreeSpaceInMBytes / (float) totalSizeInMBytes) * 100.0f <= PercentageFree;
        }
    }
}
