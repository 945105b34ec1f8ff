namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public enum ElementType
	{
		MathFunction,
		ProcessData
	}
}
