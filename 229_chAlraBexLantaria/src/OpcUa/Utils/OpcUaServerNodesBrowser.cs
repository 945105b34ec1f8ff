using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using Calrito.Opc.Ua.Client;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Utils;

public class OpcUaNodeInfo
{
    public OpcUaNodeInfo(ReferenceDescription referenceDescription, OpcUaNodeInfo parent)
    {
        ReferenceDescription = referenceDescription;
        Parent = parent;
    }

    public ReferenceDescription ReferenceDescription { get; }

    public OpcUaNodeInfo Parent { get; }

    public NodeId NodeId => (NodeId)ReferenceDescription.NodeId;

    public string GetPath()
    {
        string name = ReferenceDescription.BrowseName.ToString();
        return Parent == null ? name : Parent.GetPath() + "\\" + name;
    }
}

public class OpcUaServerNodesBrowser : IDisposable
{
    private ClientSession _session;

    public IOpcUaDevice OpcUaDevice { get; private set; }

    public Task Initialize(IOpcUaDevice opcUaDevice)
    {
        if (opcUaDevice == null) throw new ArgumentNullException(nameof(opcUaDevice));

        OpcUaDevice = opcUaDevice;
        _session = OpcUaHelper.CreateOpcUaSession(OpcUaHelper.CreateOpcUaApplication(), opcUaDevice);
        return Task.Run(() => _session.Connect(false, true));
    }

    public IEnumerable<OpcUaNodeInfo> BrowseNodes(OpcUaNodeInfo parent)
    {
        if (_session == null) throw new InvalidOperationException("The browser is not initialized.");

        NodeId nodeId = parent == null ? ObjectIds.RootFolder : parent.NodeId;
        return _session.Browse(nodeId).Select(r => new OpcUaNodeInfo(r, parent)).ToList();
    }

    public void Dispose()
    {
        if (_session != null)
        {
            _session.Disconnect(false);
            _session.Dispose();
            _session = null;
        }
    }
}
