namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
	public interface ILogicalFunctionOperationGate : ILogicalFunctionGate
	{
	}
}
