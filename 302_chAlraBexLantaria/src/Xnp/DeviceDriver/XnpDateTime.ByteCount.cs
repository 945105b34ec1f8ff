namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

public readonly partial struct XnpDateTime
{
    public const int Xnp600XDataTypeByteCount = 8;
}
