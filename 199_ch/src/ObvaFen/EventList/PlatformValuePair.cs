namespace ObvaFen.EventList
{
    /// <summary>
    /// Mutable value type holding two integers; assignment copies both fields.
    /// </summary>
    internal struct PlatformValuePair
    {
        public int FirstValue;
        public int SecondValue;
    }
}
