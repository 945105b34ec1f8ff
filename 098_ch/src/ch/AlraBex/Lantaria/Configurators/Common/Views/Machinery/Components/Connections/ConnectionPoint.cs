/*
 * Models one attachment point of a component view model at a fixed offset from its top-left
 * corner, together with the single point it is linked to. Its position is recomputed from the
 * component's Left and Top on each read. Links change only through Connect, which keeps both ends
 * pointing at each other.
 */
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Bearings;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Couplings;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class ConnectionPoint
{
    public ComponentViewModel ComponentViewModel { get; }
    public double OffsetX { get; }
    public double OffsetY { get; }
    public MachineComponentConnectionDescriptor ConnectionDescriptor { get; }

    /// <summary>
    /// Example: Left 100 and OffsetX 42 give X 142, so moving the component moves the point with no
    /// update here.
    /// </summary>
    public double X => this.ComponentViewModel.Left + this.OffsetX;
    public double Y => this.ComponentViewModel.Top + this.OffsetY;
    public ConnectionPoint ConnectedConnectionPoint { get; private set; }
    public bool IsConnected => this.ConnectedConnectionPoint is not null;

    public bool IsConnectedToMachineComponent => this.ConnectedConnectionPoint?.ComponentViewModel is MachineComponentViewModel;

    public ConnectionPoint(ComponentViewModel componentViewModel, double x, double y, MachineComponentConnectionDescriptor connectionDescriptor)
    {
        this.ComponentViewModel = componentViewModel;
        this.OffsetX = x;
        this.OffsetY = y;
        this.ConnectionDescriptor = connectionDescriptor;
    }

    /// <summary>
    /// If the two points are already linked to each other, nothing changes. Otherwise each side's
    /// old partner is released when it pointed back. Example: with A-B and C-D linked, Connect(A,
    /// C) clears B and D and then links A-C.
    /// </summary>
    public static void Connect(ConnectionPoint connectionPoint1, ConnectionPoint connectionPoint2)
    {
        if (connectionPoint1.ConnectedConnectionPoint != connectionPoint2 ||
            connectionPoint2.ConnectedConnectionPoint != connectionPoint1)
        {
            if (connectionPoint1.ConnectedConnectionPoint?.ConnectedConnectionPoint == connectionPoint1)
                connectionPoint1.ConnectedConnectionPoint.ConnectedConnectionPoint = null;
            if (connectionPoint2.ConnectedConnectionPoint?.ConnectedConnectionPoint == connectionPoint2)
                connectionPoint2.ConnectedConnectionPoint.ConnectedConnectionPoint = null;
            connectionPoint1.ConnectedConnectionPoint = connectionPoint2;
            connectionPoint2.ConnectedConnectionPoint = connectionPoint1;
        }
    }

    public override string ToString()
    {
        return !this.IsConnected ? $"{this.ConnectionDescriptor} not connected" : $"{this.ConnectionDescriptor} -> {this.ConnectedConnectionPoint.ConnectionDescriptor}";
    }
}
