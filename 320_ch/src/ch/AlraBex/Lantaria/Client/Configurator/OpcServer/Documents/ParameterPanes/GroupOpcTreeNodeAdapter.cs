/*
 * Presents two or more OPC tree nodes as one adapter, so a parameter pane can show and edit them
 * together. Name-like values come from the first node only. Values such as unit, rectifier and
 * quantity are returned only when every node holds the same one, and are null otherwise. Setters
 * push a value to each node through the base helpers. Update copies the nodes and rebuilds
 * Children from all their children joined together. The collector methods walk the own nodes first
 * and then recurse into Children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Documents.ParameterPanes
{
  public class GroupOpcTreeNodeAdapter : OpcTreeNodeAdapterBase
  {
    /// <summary>
    /// Replaced on every Update, which rejects fewer than two nodes, so the First() calls below
    /// always find an element.
    /// </summary>
    private List<OpcTreeNode> m_opcTreeNodes;

    public override string FullTagName
    {
      get
      {
        // Only the first node is used: for nodes with tags A.x and B.y this returns A.x.
        return m_opcTreeNodes.First().FullTagName;
      }
    }
    
    public override string Measurement
    {
      get
      {
        return m_opcTreeNodes.First().LocalTagName;
      }
    }

    public override ConfigurationNodeType Type
    {
      get
      {
        // Every node's type is handed to FindCommonType, which decides the group's type.
        return ConfigurationNodeType.FindCommonType(m_opcTreeNodes.Select(n => n.ConfigurationNodeType));
      }
    }

    public override bool IsMeasurement
    {
      get
      {
        // True as soon as one node of the group is a measurement.
        return m_opcTreeNodes.Any(n => n.IsMeasurement);
      }
    }

    public override PhysicalQuantity PhysicalQuantity
    {
      get
      {
        var quantity = m_opcTreeNodes.First().PhysicalQuantity;
        // Null signals disagreement. For quantities [Voltage, Voltage] the result is Voltage. For
        // [Voltage, Current] it is null. The comparison uses ==.
        return !m_opcTreeNodes.All(n => n.PhysicalQuantity == quantity) ? null : quantity;
      }
    }

    public override Unit Unit
    {
      get
      {
        var unit = m_opcTreeNodes.First().Unit;
        return !m_opcTreeNodes.All(n => n.Unit == unit) ? null : unit;
      }
      set
      {
        foreach (var node in m_opcTreeNodes)
        {
          // The same value is written to each node in turn, so after the set the getter returns it
          // for the whole group.
          SetUnit(node, value);
        }
      }
    }

    public override IDataEntity DataEntity
    {
      get
      {
        // Taken from the first node alone; null if that node's configuration node is not an
        // IDataEntity.
        return m_opcTreeNodes.First().ConfigurationNode as IDataEntity;
      }
    }

    public override Rectifier Rectifier
    {
      get
      {
        var rectifier = m_opcTreeNodes.First().Rectifier;
        return !m_opcTreeNodes.All(n => n.Rectifier == rectifier) ? null : rectifier;
      }
      set
      {
        foreach (var node in m_opcTreeNodes)
        {
          SetRectifier(node, value);
        }
      }
    }

    public override Rectifier PreferredRectifier
    {
      get
      {
        var rectifier = m_opcTreeNodes.First().PreferredRectifier;
        return !m_opcTreeNodes.All(n => n.PreferredRectifier == rectifier) ? null : rectifier;
      }
    }

    public override bool IsMappingException
    {
      get
      {
        // Each node is tested with the base class's single-node check; one match makes the group a
        // mapping exception.
        return m_opcTreeNodes.Any(IsOneMappingException);
      }
    }

    public override int ConflictsNumber
    {
      get
      {
        // Counts nodes that have conflicts, not the conflicts themselves: three nodes with 2, 0
        // and 5 conflicting nodes give 2.
        return m_opcTreeNodes.Count(n => n.ConflictingNodes.Any());
      }
    }

    public override string[] LocalConflictingPaths
    {
      get
      {        
        // Lists the full configuration name of every node, whether or not it has conflicts.
        return m_opcTreeNodes.Select(n => n.ConfigurationFullName).ToArray();
      }
    }

    public GroupOpcTreeNodeAdapter(OpcServerConfiguration opcServerConfiguration, IEnumerable<OpcTreeNode> opcTreeNodes)
      : base(opcServerConfiguration)
    {
      // Construction runs the same validation as Update, so an adapter never exists with fewer
      // than two nodes.
      Update(opcServerConfiguration, opcTreeNodes);
    }

    public void Update(OpcServerConfiguration opcServerConfiguration, IEnumerable<OpcTreeNode> opcTreeNodes)
    {
      // Null, empty and single-node input all throw here. Count() enumerates the sequence once
      // before it is copied.
      if (opcTreeNodes == null || opcTreeNodes.Count() <= 1)
      {
        throw new ArgumentException("Must have at least 2 nodes in this adaptor");
      }

      // The nodes are copied into a new list, so later changes to the caller's collection do not
      // alter this group.
      m_opcTreeNodes = new List<OpcTreeNode>(opcTreeNodes);
      // The children of all nodes are joined in node order; nodes with 2 and 3 children give a
      // 5-element list for UpdateChildren.
      OpcTreeNodeAdapter.UpdateChildren<OpcTreeNodeAdapterBase>(Children,
                     m_opcTreeNodes.Aggregate(
                       new List<OpcTreeNode>(),
                       (list, node) =>
                       {
                         list.AddRange(node.Children);
                         return list;
                       }),
                     opcServerConfiguration);
    }

    public override void GetAllPhysicalQuantities(HashSet<PhysicalQuantity> physicalQuantities)
    {
      // Null quantities are skipped. The caller's HashSet removes duplicates shared by several
      // nodes.
      foreach (var quantity in m_opcTreeNodes.Select(n => n.PhysicalQuantity).Where(q => q != null))
      {
        physicalQuantities.Add(quantity);
      }
      foreach (var child in Children)
      {
        child.GetAllPhysicalQuantities(physicalQuantities);
      }
    }

    public override void GetAllDataEntityNames(HashSet<string> names)
    {
      foreach (var dataEntityNode in m_opcTreeNodes.Where(n => n.ConfigurationNode is IDataEntity))
      {
        // Only nodes whose configuration node is a data entity add a name, formatted like a local
        // tag name.
        names.Add(OpcTreeNode.FormatLocalTagName(dataEntityNode.ConfigurationNode.Name));
      }
      foreach (var child in Children)
      {
        child.GetAllDataEntityNames(names);
      }
    }
  }
}
