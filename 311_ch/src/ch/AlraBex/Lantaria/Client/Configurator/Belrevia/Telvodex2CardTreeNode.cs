/*
 * Builds the hardware-view tree entry for a Telvodex2Card and attaches a fixed Fieldbus node that
 * shares the same graph node. Child queries and removal requests are answered from that one stored
 * field.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia;

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Belrevia;

/// <summary>
/// Hardware-view node for a Telvodex2Card. It always has exactly one child, the FieldbusTreeNode
/// created in the constructor.
/// </summary>
internal class Telvodex2CardTreeNode : XmlChildHierarchicalTreeNode<Telvodex2CardGraphNode, Telvodex2Card>
   {
      private readonly FieldbusTreeNode m_fieldbusTreeNode;

      public Telvodex2CardTreeNode(Telvodex2CardGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
      {
         // Parent is set here because the child is not added through any collection; it is reached
         // only through GetChildren.
         this.m_fieldbusTreeNode = new FieldbusTreeNode(graphNode, ConfigurationView.Hardware, factory) {Parent = this};
      }

      /// <summary>
      /// This is empty, so the Fieldbus child stays attached whatever node is passed in.
      /// </summary>
      public override void RemoveChildNode(IHierarchicalTreeNode node)
      {
         /* No action needed */
      }

      protected override Type[] GetPaneTypes()
      {
         return new[] {typeof(Telvodex2CardPane)};
      }

      protected override IEnumerable<TChild> GetChildren<TChild>()
      {
         // Type filter example: GetChildren<FieldbusTreeNode>() yields the one stored node, while
         // a TChild that FieldbusTreeNode cannot be cast to yields an empty array.
         if (this.m_fieldbusTreeNode is TChild child)
         {
            return new[] {child};
         }

         return new TChild[0];
      }
   }
