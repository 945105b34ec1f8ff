namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public interface IFormulaValue
	{
		string Name { get; }
	}
}
