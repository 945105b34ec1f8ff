namespace ch.AlraBex.Lantaria.Common.Security.Attributes
{
	public enum LantariaModifierType
	{
		LantariaModified
	}
}
