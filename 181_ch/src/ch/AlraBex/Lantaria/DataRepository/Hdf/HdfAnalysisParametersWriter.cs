/*
 * Analysis-parameters writer that uses the shared HdfFilesLocker instance for
 * AnalysisParameterLockIdentifier and the reader it is given, and takes its file naming from
 * HdAnalysisParametersProvider.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using System;
    using ch.AlraBex.Lantaria.DataRepository.Hd;
    using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

    internal class HdfAnalysisParametersWriter : HdAnalysisParametersWriter, IHdfAnalysisParametersWriter
    {
        public HdfAnalysisParametersWriter(IFilesArchive filesArchive, IHdAnalysisParametersFilesMapping analysisParametersFilesMapping, IAnalysisParametersReader analysisParametersReader) : base(filesArchive, HdfFilesLocker<AnalysisParameterLockIdentifier>.Instance, analysisParametersFilesMapping, analysisParametersReader)
        {
        }

        /// <summary>
        /// Returns the standard file path for a configuration node and yields the variable-size
        /// data path through the out parameter, both computed by HdAnalysisParametersProvider.
        /// </summary>
        protected override string GetAnalysisParametersFilePath(Guid configurationNodeId, out string variableSizeDataFilePath)
        {
            return HdAnalysisParametersProvider.GetAnalysisParametersFilePath(configurationNodeId, out variableSizeDataFilePath);
        }
    }
}
