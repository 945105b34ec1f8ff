using Newtonsoft.Json;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Base class for json statistic objects.
    /// </summary>
    public abstract class JsonStatisticObjectBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether [serialize total count].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [serialize total count]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// With the old summary.json setup either the total count of the current count was serialzied. 
        /// Summary.json file with total count serialization are edge. There will come in the near future new summary.json files 
        /// for which we will only serialize current count.
        /// </remarks>
        [JsonIgnore]
        public bool ShouldTotalBeSerialized { get; set; }

        /// <summary>
        /// Gets or sets the total count.
        /// </summary>
        /// <value>
        /// The total count.
        /// </value>
        public long TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the current count.
        /// </summary>
        /// <value>
        /// The current count.
        /// </value>
        public long CurrentCount { get; set; }

        /// <summary>
        /// Gets or sets the first entry.
        /// </summary>
        /// <value>
        /// The first entry.
        /// </value>
        public string FirstEntry { get; set; }

        /// <summary>
        /// Gets or sets the last entry.
        /// </summary>
        /// <value>
        /// The last entry.
        /// </value>
        public string LastEntry { get; set; }

        /// <summary>
        /// The flag is fixed at construction for each object. It lets one summary file mix objects
        /// that write TotalCount with objects that omit it.
        /// </summary>
        protected JsonStatisticObjectBase(bool shouldTotalCountBeSerialized)
        {
            // The flag is marked JsonIgnore, so it controls output without appearing in it.
            ShouldTotalBeSerialized = shouldTotalCountBeSerialized;
        }

        /// <summary>
        /// Predicate to state if Total count. Newtonsoft.Json convention default rule.
        /// </summary>
        /// <see href="https://www.newtonsoft.com/json/help/html/ConditionalProperties.htm" />
        /// <returns>True if we need to serialize total count field.</returns>
        public bool ShouldSerializeTotalCount()
        {
            // Newtonsoft.Json finds this method by its ShouldSerialize plus property name pattern
            // and calls it before writing TotalCount. Renaming either the method or the property
            // silently stops the property from being omitted.
            return ShouldTotalBeSerialized;
        }
    }
}
