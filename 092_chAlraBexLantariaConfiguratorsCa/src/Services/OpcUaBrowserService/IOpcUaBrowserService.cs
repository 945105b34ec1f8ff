namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Services.OpcUaBrowserService
{
    public interface IOpcUaBrowserService
    {
    }
}
