/// <summary>
/// String constants naming a switch for custom full display values, plus its minimum and maximum.
/// </summary>
internal static class FullDisplayValueKeys {
	public const string USE_CUSTOM_FULL_DISPLAY_VALUES = "UseCustomFullDisplayValues";
	public const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";
	public const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";
}
