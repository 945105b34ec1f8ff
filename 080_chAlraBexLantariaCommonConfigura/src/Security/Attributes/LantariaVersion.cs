namespace ch.AlraBex.Lantaria.Common.Security.Attributes
{
	public enum LantariaVersion
	{
		Lantaria2016V1x2
	}
}
