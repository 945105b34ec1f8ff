namespace Lantaria.Discovery.Bonjour.DnsSd;

/// <summary>
/// This class is there to help for the settings of base service records.
/// </summary>
public class Service
{
    /// <summary>
    /// Parameters is kept by reference, so later changes made by the caller show here.
    /// </summary>
    public Service(ServiceType serviceType, string instanceName, Dictionary<string, string> parameters)
    {
        ServiceType = serviceType;
        InstanceName = instanceName;
        Parameters = parameters;
    }

    public ServiceType ServiceType { get; set; }
    public string InstanceName { get; set; }
    public Dictionary<string, string> Parameters { get; set; }
}
