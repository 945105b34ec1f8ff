/*
 * Supplies the fixed, non-main Fieldbus entry shown under a Telvodex2Card in the configurator
 * tree. It reuses the card's own graph node and card object, so it holds no configuration of its
 * own. Only its name, its icon and its single parameter pane set it apart, and the icon follows
 * the card's IsActive flag.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia;

using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Belrevia;

internal class FieldbusTreeNode : HierarchicalTreeNode<Telvodex2CardGraphNode, Telvodex2Card, Telvodex2CardTreeNode>
   {
      public FieldbusTreeNode(Telvodex2CardGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory) : base(graphNode, view, factory) {}

      #region HierarchicalTreeNode<Telvodex2CardGraphNode,Telvodex2Card,Telvodex2CardTreeNode> Members

      public override string Name
      {
         get
         {
            return Belrevia.Properties.Resources.FieldbusTreeNode_Name;
         }
      }


      public override Image Icon
      {
         get
         {
            // For an inactive card, the resource icon is converted to grayscale and passed to
            // ChangeLuminosty with 50, so the Fieldbus entry looks disabled together with its
            // card.
            if (!this.GraphNode.ConfigurationObject.IsActive)
            {
               return Belrevia.Properties.Resources.FieldbusTreeNode_Icon.ToGrayscale().ChangeLuminosty(50);
            }

            return Belrevia.Properties.Resources.FieldbusTreeNode_Icon;
         }
      }


      public override bool IsMainNode
      {
         get
         {
            return false;
         }
      }


      public override bool IsFixedNode
      {
         get
         {
            return true;
         }
      }


      public override string TypeName
      {
         get
         {
            return string.Empty;
         }
      }


      /// <summary>
      /// Selecting this node opens only a FieldbusPane, while the parent card node opens a
      /// Telvodex2CardPane.
      /// </summary>
      protected override Type[] GetPaneTypes()
      {
         return new[] {typeof(FieldbusPane)};
      }

      #endregion
   }
