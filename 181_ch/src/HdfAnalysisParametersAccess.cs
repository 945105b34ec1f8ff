using System.IO;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

internal sealed class HdfAnalysisParametersAccess : ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersAccess<ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersReader, ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersWriter>, ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersAccess
{
	/// <summary>
	/// When enforceFilesMappingReset is true, any cached mapping is thrown away and the index is
	/// revalidated or rebuilt from the archive.
	/// </summary>
	public HdfAnalysisParametersAccess(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository dataRepository, bool enforceFilesMappingReset = false) : base(dataRepository)
	{
		this._dataRepository = dataRepository;
		bool flag = enforceFilesMappingReset;
		if (flag)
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
		bool flag = this._analysisParametersReader == null;
		if (flag)
		{
			this._analysisParametersReader = new HdfAnalysisParametersReader(this._dataRepository.FilesArchive, this.FilesMapping);
		}
		return this._analysisParametersReader;
	}

	public override ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersWriter GetWriter()
	{
		bool flag = this._analysisParametersWriter == null;
		if (flag)
		{
			// The writer gets the same reader instance that GetReader returns, so the two share
			// one reader.
			this._analysisParametersWriter = new HdfAnalysisParametersWriter(this._dataRepository.FilesArchive, this.FilesMapping, this.GetReader());
		}
		return this._analysisParametersWriter;
	}

	public override void ResetAndInitializeFileMappings()
	{
		// Clearing the field first forces Create to run again, which reloads or rebuilds the
		// index.
		this._filesMapping = null;
		this.InitializeFileMappingsIfNeeded();
	}

	protected override void InitializeFileMappingsIfNeeded()
	{
		bool flag = this._filesMapping == null;
		if (flag)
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

	/// <summary>
	/// The writer is disposed before the index is saved, so the saved index reflects any changes
	/// the writer has finished. The reader is not disposed here.
	/// </summary>
	public override void Dispose()
	{
		bool flag = this._analysisParametersWriter != null;
		if (flag)
		{
			this._analysisParametersWriter.Dispose();
		}
		bool flag2 = this.FilesMapping != null;
		if (flag2)
		{
			this.FilesMapping.SaveModifications();
		}
	}

	private readonly ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository _dataRepository;

	private HdfAnalysisParametersReader _analysisParametersReader;

	private HdfAnalysisParametersWriter _analysisParametersWriter;

	private ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping _filesMapping;
}
