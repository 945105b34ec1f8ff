/*
 * Gives lazy, cached access to an analysis-parameter reader and writer that work on an Hdf data
 * repository's file archive and share one files mapping. The constructor builds the mapping
 * through HdfAnalysisParametersFilesMappingFactory, either discarding any current one or only
 * filling it when it is absent. The factory can return null, so FilesMapping may be null.
 * GetWriter pulls in the reader through GetReader, and Dispose closes the writer before it saves
 * the mapping's modifications.
 */
using System.IO;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

internal sealed class HdfAnalysisParametersAccess : ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersAccess<ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersReader, ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersWriter>, ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersAccess
{
	public HdfAnalysisParametersAccess(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository dataRepository, bool enforceFilesMappingReset = false) : base(dataRepository)
	{
		this._dataRepository = dataRepository;
		if (enforceFilesMappingReset)
		{
			this.ResetAndInitializeFileMappings();
		}
		else
		{
			this.InitializeFileMappingsIfNeeded();
		}
	}

	public override ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersReader GetReader()
	{
		if (this._analysisParametersReader == null)
		{
			// The reader is built once with the mapping current at that moment; a later
			// ResetAndInitializeFileMappings replaces _filesMapping but does not replace this
			// cached reader.
			this._analysisParametersReader = new HdfAnalysisParametersReader(this._dataRepository.FilesArchive, this.FilesMapping);
		}
		return this._analysisParametersReader;
	}

	public override ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersWriter GetWriter()
	{
		if (this._analysisParametersWriter == null)
		{
			// The writer receives the same cached reader, and GetReader creates it first if it has
			// not been called yet.
			this._analysisParametersWriter = new HdfAnalysisParametersWriter(this._dataRepository.FilesArchive, this.FilesMapping, this.GetReader());
		}
		return this._analysisParametersWriter;
	}

	public override void ResetAndInitializeFileMappings()
	{
		this._filesMapping = null;
		this.InitializeFileMappingsIfNeeded();
	}

	protected override void InitializeFileMappingsIfNeeded()
	{
		if (this._filesMapping == null)
		{
			this._filesMapping = HdfAnalysisParametersFilesMappingFactory.Create(this._dataRepository);
		}
	}

	public override ch.AlraBex.Lantaria.DataRepository.Hd.IHdAnalysisParametersFilesMapping FilesMapping
	{
		get
		{
			return this._filesMapping;
		}
	}

	public override void Dispose()
	{
		if (this._analysisParametersWriter != null)
		{
			this._analysisParametersWriter.Dispose();
		}
		// The mapping is null when the factory rejected the repository version, and saving is
		// skipped in that case.
		if (this.FilesMapping != null)
		{
			this.FilesMapping.SaveModifications();
		}
	}

	private readonly ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository _dataRepository;

	private HdfAnalysisParametersReader _analysisParametersReader;

	private HdfAnalysisParametersWriter _analysisParametersWriter;

	private ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping _filesMapping;
}
