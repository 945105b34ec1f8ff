namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    public struct LantariaSPeakToPeakLine
    {
        public LantariaSPeakToPeakLine(int startPointIndex, int endPointIndex, float distance) : this()
        {
            StartPointIndex = startPointIndex;
            EndPointIndex = endPointIndex;
            Distance = distance;
        }

        public int StartPointIndex { get; private set; }
        public int EndPointIndex { get; private set; }
        public float Distance { get; private set; }
        /// <summary>
        /// A negative index on either end marks a line as invalid; default(LantariaSPeakToPeakLine) has
        /// both at 0 and so counts as valid.
        /// </summary>
        public bool IsValid => StartPointIndex >= 0 && EndPointIndex >= 0;
    }
}
