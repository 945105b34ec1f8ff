using System;
using System.Globalization;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Class containing all information that are not strictly part of the JSON statistic. 
    /// </summary>
    public class JsonSummaryFileInformation
    {
        /// <summary>
        /// The property name is the JSON key, so it must stay unchanged for readers of existing
        /// files.
        /// </summary>
        public string CymeDorVersion { get; set; }
        public string TimeStampsDescription { get; set; }
        public string CreationDateTime { get; set; }
        public string OperationDescription { get; set; }

        public string IncrementalCopy { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonSummaryFileInformation"/> class.
        /// </summary>
        /// <param name="operationDescription">The operation description.</param>
        /// <param name="incrementalCopyInformation">The incremental copy information.</param>
        public JsonSummaryFileInformation(string operationDescription, string incrementalCopyInformation)
        {
            // Values are captured once, when the object is constructed, not when it is serialized.
            CymeDorVersion = LantariaEnvironment.Instance.InformationalVersion;
            TimeStampsDescription = DataManagementHelper.GetLocalComputerTimestampDescription();
            // This is the local time formatted with the current culture, so the text differs
            // between machines with different regional settings.
            CreationDateTime = DateTime.Now.ToString(CultureInfo.CurrentCulture);
            OperationDescription = operationDescription;
            // A null or empty value means no incremental copy took place.
            IncrementalCopy = incrementalCopyInformation;
        }



        /// <summary>
        /// Newtonsoft.Json convention default rule. 
        /// </summary>
        /// <returns>
        /// True if we need to serialize the incremental copy field.
        /// </returns>
        public bool ShouldSerializeIncrementalCopyInformation()
        {
            return !string.IsNullOrEmpty(IncrementalCopy);
        }
    }
}
