/*
 * Shared constants for the Hd repository: folder and file-name pieces, separators, extensions, and
 * the fixed identifier of the structural updater. The nested SubDirectoryNames class groups
 * directory names.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd {
    public static class HdConstants {
        public const string CORRUPTED_FOLDER_NAME = "Corrupted";

        public static readonly Guid                     StructuralUpdaterIdentifier           = new Guid("EB902731-7851-4368-8CEB-F2003C9B47A9");
        /// <summary>
        /// Built from StructuralUpdaterIdentifier, so it must stay declared after that field,
        /// because static field initializers run in textual order.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier StructrualUpdaterContentIdentifier = new DataRepositoryContentIdentifier(StructuralUpdaterIdentifier, "HdStructrualUpdate", false);

        public const string ContentIdentifier = "Hd";

        public const string FileNameSeparator = "__";

        public const string FileNamePathSeparator = "/";

        public const string DurationCounterExtension = "DurationCounter";

        public const string HistoryStatisticsExtension = "HistoryStatistics";

        public const string AnalysisParameterFolderName = "AnalysisParameters";

        public const string DataVariableSizeFilePart = "variableSizeData";

        public const string EventsVariableSizeFilePart = "variableSizeData";

        public const string HdFilePathPrefixCommonConfiguration = "CommonConfiguration";

        public static class SubDirectoryNames {
            public const string ANALYSIS_PARAMETERS_DIRECTORY_NAME = "AnalysisParameters";
        }
    }
}
