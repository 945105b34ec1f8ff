internal partial class StateEntitiesLoggingEvaluator
{
	protected override bool PopulateDataBuffer { get; }
}
