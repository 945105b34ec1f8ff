namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2;

public enum Telvodex2CommandId : ushort
{
    GetDebugInfo = 0x3004,
    GetGeneralStationDescription = 0x5005
}
