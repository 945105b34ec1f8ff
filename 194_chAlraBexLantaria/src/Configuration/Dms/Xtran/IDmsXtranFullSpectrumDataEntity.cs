namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public interface IDmsXtranFullSpectrumDataEntity : IDmsFullSpectrumDataEntity
	{
	}
}
