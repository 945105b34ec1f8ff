using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Class representing the JSON root.
    /// </summary>
    public class JsonSummaryFile
    {
        /// <summary>
        /// The property names here become the top-level JSON keys of the summary file. Renaming one
        /// changes the file format.
        /// </summary>
        public JsonSummaryFileInformation Summary { get; set; }
        public JsonStatisticsSection MeasurementData { get; set; }
        public JsonStatisticsSection StatesAndRef { get; set; }
        /// <summary>
        /// Each configuration revision gets its own entry, each carrying its own counts and
        /// activation range.
        /// </summary>
        public List<JsonConfigurationStatisticObject> Configurations { get; set; }

        /// <summary>  
        /// Initializes a new instance of the <see cref="JsonSummaryFile" /> class.
        /// </summary>
        /// <param name="summaryFileInformation">The summary file information.</param>
        /// <param name="measurementData">The measurement data.</param>
        /// <param name="statesAndRef">The states and reference.</param>
        /// <param name="configurations">The configuration statistics.</param>
        public JsonSummaryFile(JsonSummaryFileInformation summaryFileInformation, JsonStatisticsSection measurementData, JsonStatisticsSection statesAndRef, List<JsonConfigurationStatisticObject> configurations)
        {
            // References are stored as given. No null checks are made, so a null argument becomes
            // a null value in the output.
            Summary = summaryFileInformation;
            MeasurementData = measurementData;
            StatesAndRef = statesAndRef;
            Configurations = configurations;
        }
    }
}
