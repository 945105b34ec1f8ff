namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public interface IDmsXtranSpeedExtractionParent : IDmsXtranExtractionParent
	{
	}
}
