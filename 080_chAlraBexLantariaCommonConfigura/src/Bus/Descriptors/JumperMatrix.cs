/*
 * Binds jumper groups to one connection type and points each group's Matrix back here, which
 * GetPossibleConnections reads for the connection type.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class JumperMatrix
{
    public ConnectionType ConnectionType { get; set; }

    public IList<JumperGroup> JumperGroups { get; set; }

    public JumperMatrix(
        ConnectionType connectionType,
        IList<JumperGroup> jumperGroups)
    {
        ConnectionType = connectionType;
        JumperGroups = jumperGroups;

        foreach (var jumperGroup in JumperGroups)
        {
            jumperGroup.Matrix = this;
        }
    }
}
