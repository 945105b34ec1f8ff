namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	internal static class ParameterName
	{
		public const string Name = "Name";

		public const string State = "IsDisabled";

		public const string UpperLimit = "UpperLimit";

		public const string LowerLimit = "LowerLimit";

		public const string RunUpStateName = "RunUpState.Name";

		public const string RunDownStateName = "RunDownState.Name";

		public const string AbortedRunUpStateName = "AbortedRunUpState.Name";

		public const string AbortedRunDownStateName = "AbortedRunDownState.Name";

		public const string RunUpStateColor = "RunUpState.Color";

		public const string RunDownStateColor = "RunDownState.Color";

		public const string AbortedRunUpStateColor = "AbortedRunUpState.Color";

		public const string AbortedRunDownStateColor = "AbortedRunDownState.Color";
	}
}
