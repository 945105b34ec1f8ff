using System.Collections.Generic;

using OPCDA.NET;

namespace ch.AlraBex.Lantaria.Opc.Utils.Browser;

/// <summary>
/// A node in the tree of branches and items built by browsing an OPC DA server recursively.
/// </summary>
public class OpcBranch
{
    private readonly OpcBranch _parent; // Parent Branch; needed to change browsing position on server if item has been found
    public List<OpcBranch> Branches { get; } = new();
    public string Name { get; }

    public List<OpcItem> Items { get; } = new();

    /// <summary>
    /// Constructor used to create new OpcBranch which then can be browsed for Items
    /// </summary>
    /// <param name="parent">Parent branch to change browsing position on server if item has been found</param>
    /// <param name="name">Name of OpcBranch used to browse</param>
    public OpcBranch(OpcBranch parent, string name)
    {
        _parent = parent;
        Name = name;
    }

    /// <summary>
    /// Browse all OPCBranches and Items of branch with current browsePosition
    /// </summary>
    internal void GetChildren(OPCDA.NET.OpcServer server)
    {
        // The root branch has no parent, and browsing starts at the server's current position, so
        // the root neither moves down nor moves back up.
        if (_parent != null)
        {
            server.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, Name);
        }

        // Leaves are browsed with OPC_READABLE | OPC_WRITEABLE access rights.
        server.BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE.OPC_LEAF, null, typeof(void), OPCDA.OPCACCESSRIGHTS.OPC_READABLE | OPCDA.OPCACCESSRIGHTS.OPC_WRITEABLE, out var itemIDs);
        foreach (var itemId in itemIDs)
        {
            var item = new OpcItem(this, itemId);
            item.GetDefinition(server);
            Items.Add(item);
        }

        server.BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE.OPC_BRANCH, null, typeof(void), OPCDA.OPCACCESSRIGHTS.OPC_READABLE | OPCDA.OPCACCESSRIGHTS.OPC_WRITEABLE, out var branchIDs);
        foreach (var branchId in branchIDs)
        {
            // Recursion uses the server's single browse position. Each child moves down on entry
            // and back up on exit, so the position is restored before the next sibling is visited.
            var branch = new OpcBranch(this, branchId);
            branch.GetChildren(server);
            Branches.Add(branch);
        }

        // Returning to the parent level keeps the caller's loop over sibling branches at the
        // correct position.
        if (_parent != null)
        {
            server.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_UP, "");
        }
    }
}
