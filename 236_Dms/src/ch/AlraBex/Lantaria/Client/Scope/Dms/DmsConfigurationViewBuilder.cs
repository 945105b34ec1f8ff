namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Common.Configuration;
  using ch.AlraBex.Lantaria.Configuration.Dms;
  using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
  using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

  /// <summary>
  /// Provides the configuration tree node types of the device manager.
  /// </summary>
  public static class DmsConfigurationTreeNodeTypeProvider
  {
    #region Public Fields
    /// <summary>
    /// Each node type is identified by a fixed GUID, so a changed value no longer matches nodes or
    /// views keyed on the old one.
    /// </summary>
    public static readonly ConfigurationTreeNodeType MeasurementBlock = new ConfigurationTreeNodeType(new Guid("{28B513C9-E913-43F2-907E-DC08BEE5266B}"));

    public static readonly ConfigurationTreeNodeType XmsiModule = new ConfigurationTreeNodeType(new Guid("{BF273A7E-046E-492B-A256-24B7FFD22CAF}"));

    public static readonly ConfigurationTreeNodeType XtranModule = new ConfigurationTreeNodeType(new Guid("{B2B3F289-EEC1-4992-A1AD-8C41D1D7A1B9}"));
    #endregion
  }

  /// <summary>
  /// Creator for the managed device tree.
  /// </summary>
  public class DmsConfigurationViewBuilder : IConfigurationViewBuilder
  {
    #region Implementation of IConfigurationViewBuilder
    /// <summary>
    /// Creates the configuration tree that this builder supports.
    /// </summary>
    /// <param name="configurationNode">The node the configuration is derived from.</param>
    /// <returns>A complete configuration tree for the supplied configuration.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="configurationNode"/> cannot be a <see langword="null"/> pointer.</exception>
    /// <exception cref="ArgumentException"><paramref name="configurationNode"/> is of the wrong type.</exception>
    public IEnumerable<ConfigurationTreeNode> CreateConfigurationTree(IConfigurationNode configurationNode)
    {
      if (configurationNode == null)
      {
        throw new ArgumentNullException("configurationNode");
      }

      // Any node type other than DmsMeasurementBlock, including a subclass-unrelated configuration
      // node, is rejected below.
      var dmsMeasurementBlock = configurationNode as DmsMeasurementBlock;
      if (dmsMeasurementBlock == null)
      {
        throw new ArgumentException(Strings.Global_WrongNodeType, "configurationNode");
      }

      // These queries are deferred; they run when AddRange enumerates them, against the module
      // list as it is at that moment.
      var xtranModulesNodes = dmsMeasurementBlock.Modules.OfType<DmsXtranModule>().Where(m => m.IsActive).Select(m => new ConfigurationTreeNode(m, DmsConfigurationTreeNodeTypeProvider.XtranModule));
      // Inactive modules get no child node, so a block with no active module yields a measurement
      // block node with no children.
      var xmsiModulesNodes = dmsMeasurementBlock.Modules.OfType<DmsXmsiModule>().Where(m => m.IsActive).Select(m => new ConfigurationTreeNode(m, DmsConfigurationTreeNodeTypeProvider.XmsiModule));

      var block = new ConfigurationTreeNode(dmsMeasurementBlock, DmsConfigurationTreeNodeTypeProvider.MeasurementBlock);
      // All active Xtran modules come before all active Xmsi modules, whatever their order in the
      // block's module list.
      block.Children.AddRange(xtranModulesNodes);
      block.Children.AddRange(xmsiModulesNodes);

      // The result is always a single-element sequence holding the measurement block node.
      return new[] { block };
    }
    #endregion
  }
}
