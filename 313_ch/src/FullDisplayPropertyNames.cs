/// <summary>
/// Holds the string keys for the custom full-display range settings: the enable flag, the minimum
/// value and the maximum value.
/// </summary>
internal static class FullDisplayPropertyNames
{
	public const string USE_CUSTOM_FULL_DISPLAY_VALUES = "UseCustomFullDisplayValues";
	public const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";
	public const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";
}
