namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

public static class PropertyId
{
    public const string Value = "Value";

    public const string MachineState = "MachineState";

    public const string ConfigurationNode = "ConfigurationNode";
}
