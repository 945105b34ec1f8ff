/// <summary>
/// Repeats FullDisplayValueKeys' three keys with identical string values and adds a "Function" key.
/// </summary>
internal static class FunctionDisplayValueKeys {
	public const string USE_CUSTOM_FULL_DISPLAY_VALUES = "UseCustomFullDisplayValues";
	public const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";
	public const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";
	public const string FUNCTION = "Function";
}
