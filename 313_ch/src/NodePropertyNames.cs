/// <summary>
/// String keys for a node's disabled flag and its identifier.
/// </summary>
internal static class NodePropertyNames
{
    public const string IS_DISABLED = "IsDisabled";
    public const string NODE_ID = "NodeId";
}
