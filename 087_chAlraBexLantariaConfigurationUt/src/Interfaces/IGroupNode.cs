using ch.AlraBex.Lantaria.Common.Configuration;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Interfaces
{
  /// <summary>
  /// Interface for nodes that can be grouped by name.
  /// </summary>
  [PublicAPI]
  public interface IGroupNode
  {
    /// <summary>
    /// Gets the group node name.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets the parent node.
    /// </summary>
    IConfigurationNode Parent { get; }

    /// <summary>
    /// Gets the sort index for ordering the node
    /// within its parent node.
    /// </summary>
    int SortIndex { get; }
  }
}
