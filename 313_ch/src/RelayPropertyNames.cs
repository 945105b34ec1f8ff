/// <summary>
/// String keys for a relay's disabled flag, its identifier, its energized and latched states, and
/// its input.
/// </summary>
internal static class RelayPropertyNames
{
    public const string IS_DISABLED = "IsDisabled";
    public const string RELAY_ID = "RelayId";
    public const string ENERGIZED = "Energized";
    public const string LATCHED = "Latched";
    public const string INPUT = "Input";
}
