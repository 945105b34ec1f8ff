namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public interface IFormulaVariable
	{
		string Name { get; }
	}
}
