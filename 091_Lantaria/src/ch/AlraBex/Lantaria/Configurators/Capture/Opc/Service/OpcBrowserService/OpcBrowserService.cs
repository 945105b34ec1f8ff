namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Service.OpcBrowserService
{
    public class OpcBrowserService : IOpcBrowserService
    {
    }
}
