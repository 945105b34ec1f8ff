namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Services.OpcUaBrowserService
{
    public class OpcUaBrowserService : IOpcUaBrowserService
    {
    }
}
