namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
	public interface IExportableProcessingBlockValuePresences
	{
	}
}
