/*
 * Writes analysis parameters for this repository type without file locking, passing the shared
 * no-op locker to the base writer. File locations come from HdAnalysisParametersProvider. It maps
 * a configuration node id to the parameters file path and returns the variable-size data path
 * through the out parameter.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    public class HdaAnalysisParametersWriter : HdAnalysisParametersWriter, IHdaAnalysisParametersWriter
    {
        public HdaAnalysisParametersWriter(IFilesArchive filesArchive, IHdAnalysisParametersFilesMapping analysisParametersFilesMapping, IAnalysisParametersReader analysisParametersReader) 
            : base(filesArchive, NoopFilesLocker<AnalysisParameterLockIdentifier>.Instance, analysisParametersFilesMapping, analysisParametersReader)
        {

        }

        protected override string GetAnalysisParametersFilePath(Guid configurationNodeId, out string variableSizeDataFilePath)
        {
            return HdAnalysisParametersProvider.GetAnalysisParametersFilePath(configurationNodeId, out variableSizeDataFilePath);
        }
    }
}
