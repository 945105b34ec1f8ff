namespace ch.AlraBex.Lantaria.Data.Opc;

public enum OpcMajorQuality : byte
{
    Bad = 0x00,
    Uncertain = 0x40,
    Good = 0xC0
}
