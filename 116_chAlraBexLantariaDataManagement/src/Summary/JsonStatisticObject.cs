namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Class containing statistic data.
    /// </summary>
    /// <seealso cref="JsonStatisticObjectBase" />
    public class JsonStatisticObject : JsonStatisticObjectBase
    {
        /// <summary>
        /// Gets or sets the name of the statistic.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonStatisticObject" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="totalCount">The total count.</param>
        /// <param name="currentCount">The current count.</param>
        /// <param name="firstEntry">The first entry.</param>
        /// <param name="lastEntry">The last entry.</param>
        /// <param name="shouldTotalCountBeSerialized">if set to <c>true</c> [should total count be serialized].</param>
        public JsonStatisticObject(string name, long totalCount, long currentCount, string firstEntry, string lastEntry, bool shouldTotalCountBeSerialized) : base(shouldTotalCountBeSerialized)
        {
            // Values are stored as given. Whether TotalCount reaches the JSON depends only on the
            // flag passed to the base constructor.
            TotalCount = totalCount;
            CurrentCount = currentCount;
            FirstEntry = firstEntry;
            LastEntry = lastEntry;
            // Name is the only field this type adds to the base. It labels the entry inside its
            // section's Statistics list.
            Name = name;
        }
    }
}
