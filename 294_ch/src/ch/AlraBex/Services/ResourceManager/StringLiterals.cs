namespace ch.AlraBex.Services.ResourceManager;

internal static class StringLiterals
{
	public const string MenuLoggingEngineeringAnimationThreadLoggerName = "ch.AlraBex.Lantaria.SingleOperationStatusDialog.Animation";

	public const string Error_StringIsNullOrEmpty = "The string is null or empty";

	public const string Error_UnknownType = "Unknown type";
}
