/// <summary>
/// Collects the string keys for a limit's settings. Besides the general flags (disabled and event
/// generation disabled), it covers the physical quantity, the scalar component, the trip multiplier
/// value and state, and an adaptive monitoring input. It defines four threshold groups, danger
/// plus, alert plus, alert minus and danger minus, and each group has the same five keys: limit,
/// hysteresis, time delay, disabled and latched. ENTITY maps to "ScalarComponent" and
/// TRIP_MULTIPLIER_STATE maps to "TripMultiplierDisabled", so for these two the constant name and
/// the stored key differ.
/// </summary>
internal static class LimitPropertyNames
{
    public const string IS_DISABLED = "IsDisabled";
    public const string IS_EVENT_GENERATION_DISABLED = "IsEventGenerationDisabled";
    public const string LIMIT_PHYSICAL_QUANTITY = "LimitPhysicalQuantity";
    public const string ENTITY = "ScalarComponent";
    public const string TRIP_MULTIPLIER_VALUE = "TripMultiplier";
    public const string TRIP_MULTIPLIER_STATE = "TripMultiplierDisabled";
    public const string DANGER_PLUS_LIMIT = "DangerPlusLimit";
    public const string DANGER_PLUS_HYSTERESIS = "DangerPlusHysteresis";
    public const string DANGER_PLUS_TIME_DELAY = "DangerPlusTimeDelay";
    public const string DANGER_PLUS_IS_DISABLED = "DangerPlusIsDisabled";
    public const string DANGER_PLUS_IS_LATCHED = "DangerPlusIsLatched";
    public const string ALERT_PLUS_LIMIT = "AlertPlusLimit";
    public const string ALERT_PLUS_HYSTERESIS = "AlertPlusHysteresis";
    public const string ALERT_PLUS_TIME_DELAY = "AlertPlusTimeDelay";
    public const string ALERT_PLUS_IS_DISABLED = "AlertPlusIsDisabled";
    public const string ALERT_PLUS_IS_LATCHED = "AlertPlusIsLatched";
    public const string ALERT_MINUS_LIMIT = "AlertMinusLimit";
    public const string ALERT_MINUS_HYSTERESIS = "AlertMinusHysteresis";
    public const string ALERT_MINUS_TIME_DELAY = "AlertMinusTimeDelay";
    public const string ALERT_MINUS_IS_DISABLED = "AlertMinusIsDisabled";
    public const string ALERT_MINUS_IS_LATCHED = "AlertMinusIsLatched";
    public const string DANGER_MINUS_LIMIT = "DangerMinusLimit";
    public const string DANGER_MINUS_HYSTERESIS = "DangerMinusHysteresis";
    public const string DANGER_MINUS_TIME_DELAY = "DangerMinusTimeDelay";
    public const string DANGER_MINUS_IS_DISABLED = "DangerMinusIsDisabled";
    public const string DANGER_MINUS_IS_LATCHED = "DangerMinusIsLatched";
    public const string ADAPTIVE_MONITORING_INPUT = "AdaptiveMonitoringInput";
}
