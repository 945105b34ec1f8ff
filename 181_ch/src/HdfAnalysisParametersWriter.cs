/*
 * Writes analysis parameters to the Hdf files archive, sharing the HdfFilesLocker singleton for
 * AnalysisParameterLockIdentifier with the reader and taking a reader from its caller.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

internal class HdfAnalysisParametersWriter : ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersWriter, ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersWriter
{
	public HdfAnalysisParametersWriter(ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, ch.AlraBex.Lantaria.DataRepository.Hd.IHdAnalysisParametersFilesMapping analysisParametersFilesMapping, ch.AlraBex.Lantaria.DataRepository.IAnalysisParametersReader analysisParametersReader) : base(filesArchive, HdfFilesLocker<AnalysisParameterLockIdentifier>.Instance, analysisParametersFilesMapping, analysisParametersReader)
	{
	}

	/// <summary>
	/// File locations come from HdAnalysisParametersProvider, which also returns the variable-size
	/// data path for the same configuration node through the out parameter.
	/// </summary>
	protected override string GetAnalysisParametersFilePath(Guid configurationNodeId, out string variableSizeDataFilePath)
	{
		return ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersProvider.GetAnalysisParametersFilePath(configurationNodeId, out variableSizeDataFilePath);
	}
}
