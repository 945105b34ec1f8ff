namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;

interface IOpcUaServerGroup : IDisposable
{
    string GroupName { get; }

    void InitializeDataAcquisition(DateTime now);
}
