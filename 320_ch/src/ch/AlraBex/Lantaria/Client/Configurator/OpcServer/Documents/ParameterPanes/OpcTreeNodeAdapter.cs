/*
 * Presents OPC tree nodes as rows of a DevExpress virtual TreeList, with measurement, unit and
 * qualifier columns, and writes unit and qualifier edits into the configuration's mapping
 * exceptions. The abstract base holds the child adapters and the filtering, sorting and cell-value
 * logic, while OpcTreeNodeAdapter takes every value from one wrapped OpcTreeNode. UpdateChildren
 * keeps a BindingList of adapters in step with fresh nodes grouped by local tag name, reusing,
 * replacing or removing adapters as needed. UpdateFilter walks the whole subtree and sets
 * MatchFilter, so a node matches when it or any descendant does.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Documents.ParameterPanes;

#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.XtraTreeList;
using AlraBex.Lantaria.Client.Configurator.OpcServer.ParameterPanes;
using AlraBex.Lantaria.Common.Configuration;
using AlraBex.Lantaria.Common.Configuration.DataEntities;
using AlraBex.Lantaria.Controls;
using AlraBex.Lantaria.OpcServer.Configuration;
using AlraBex.Lantaria.OpcServer.OpcTree;

#endregion

/// <summary>
/// Shared row logic for the configurator tree; subclasses supply the node values through the
/// abstract members and fill Children.
/// </summary>
public abstract class OpcTreeNodeAdapterBase : IOpcTreeNodeAdapter, TreeList.IVirtualTreeListData, ISortableItem
{
	#region Public Constants

	/// <summary>
	/// These strings must equal the FieldName of the TreeList columns, because both
	/// VirtualTreeGetCellValue and EvaluateFilterCriteria switch on them.
	/// </summary>
	public const string FIELD_MEASUREMENT = "Measurement";
	public const string FIELD_UNIT = "Unit";
	public const string FIELD_RECTIFIER = "Rectifier";

	#endregion

	#region Private and Protected Fields

	/// <summary>
	/// Written only by UpdateFilter, so MatchFilter stays false until the first filter pass.
	/// </summary>
	private bool m_matchFilter;
	protected readonly OpcServerConfiguration OpcServerConfiguration;
	/// <summary>
	/// Handed to the TreeList as the child rows of this node, so adding or removing adapters here
	/// changes the tree's structure.
	/// </summary>
	protected readonly BindingList<OpcTreeNodeAdapterBase> Children = new();

	#endregion

	#region Construction and Initialization

	protected OpcTreeNodeAdapterBase(OpcServerConfiguration opcServerConfiguration)
	{
		OpcServerConfiguration = opcServerConfiguration;
	}

	#endregion

	#region IOpcTreeNodeAdapter

	IEnumerable<IOpcTreeNodeAdapter> IOpcTreeNodeAdapter.Children => Children;

	public abstract string FullTagName { get; }

	public abstract string Measurement { get; }

	public abstract Unit Unit { get; set; }

	public abstract IDataEntity DataEntity { get; }

	public abstract Rectifier Rectifier { get; set; }

	public abstract Rectifier PreferredRectifier { get; }

	public abstract ConfigurationNodeType Type { get; }

	public abstract bool IsMeasurement { get; }

	public abstract int ConflictsNumber { get; }

	public abstract PhysicalQuantity PhysicalQuantity { get; }

	public abstract string[] LocalConflictingPaths { get; }

	public abstract bool IsMappingException { get; }

	public bool MatchFilter => m_matchFilter;

	public abstract void GetAllPhysicalQuantities(HashSet<PhysicalQuantity> physicalQuantities);

	public abstract void GetAllDataEntityNames(HashSet<string> names);

	/// <summary>
	/// The name test passes on empty text, on the measurement name or, for measurements, on the
	/// unit symbol or the formatted qualifier; the conflict and default-only flags pass when
	/// switched off, and otherwise require conflicting paths or a mapping exception.
	/// </summary>
	public void UpdateFilter(string filterText, bool filterConflicts, bool filterDefault, CriteriaOperator activeCriteria)
	{
		var regex = new Wildcard(filterText, RegexOptions.IgnoreCase);
		var filterName = string.IsNullOrEmpty(filterText) || regex.IsMatch(Measurement)
														  || (IsMeasurement && ((Unit != null && regex.IsMatch(Unit.Symbol))
														  || regex.IsMatch(ConfigurationPane.FormatQualifier(PreferredRectifier, Rectifier, false))));
		var filterHasConflict = !filterConflicts || LocalConflictingPaths.Length > 0;
		var filterDefaultOnly = !filterDefault || IsMappingException;
		var filterActive = EvaluateFilterCriteria(activeCriteria);
		m_matchFilter = filterName && filterDefaultOnly && filterActive && filterHasConflict;
		foreach (var opcTreeNodeAdapter in Children)
		{
			// A node that matched by name passes empty text down, and one that passed the criteria
			// passes null, so its descendants pass those tests too; for example text "temp"
			// matching a group "Temperature" keeps every child's name test true, while the
			// conflict and default flags still apply to each child.
			opcTreeNodeAdapter.UpdateFilter(filterName ? string.Empty : filterText, filterConflicts, filterDefault, filterActive ? null : activeCriteria);
			// ORing in each child's result keeps every ancestor of a matching node visible, even
			// when the ancestor fails its own tests.
			m_matchFilter |= opcTreeNodeAdapter.MatchFilter;
		}
	}

	/// <summary>
	/// Adds this node and every measurement below it; the HashSet drops adapters already collected.
	/// </summary>
	public void GetAllMeasurements(HashSet<IOpcTreeNodeAdapter> adapters)
	{
		if (IsMeasurement)
		{
			adapters.Add(this);
		}

		foreach (var opcGroupTreeNodeAdapter in Children)
		{
			opcGroupTreeNodeAdapter.GetAllMeasurements(adapters);
		}
	}

	#endregion

	#region IVirtualTreeListData

	/// <summary>
	/// Field names other than the three constants leave CellData unchanged.
	/// </summary>
	void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
	{
		switch (info.Column.FieldName)
		{
			case FIELD_MEASUREMENT:
				info.CellData = Measurement;
				break;
			case FIELD_UNIT:
				info.CellData = ConfigurationPane.FormatUnit(PhysicalQuantity, Unit, OpcServerConfiguration, DataEntity, false);
				break;
			case FIELD_RECTIFIER:
				info.CellData = ConfigurationPane.FormatQualifier(PreferredRectifier, Rectifier, false);
				break;
		}
	}

	void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
	{
		info.Children = Children;
	}

	/// <summary>
	/// Does nothing, so a value passed in here changes neither the node nor the configuration.
	/// </summary>
	void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
	{
	}

	#endregion

	#region ISortableItem

	/// <summary>
	/// Rows are sorted by their measurement name.
	/// </summary>
	string ISortableItem.Name => Measurement;

	#endregion

	#region Private and Protected

	/// <summary>
	/// Only acts for measurements with a physical quantity, and only when the unit really changes;
	/// the unit registered for the physical quantity's SystemName is the default.
	/// </summary>
	protected void SetUnit(OpcTreeNode node, Unit value)
	{
		if (node.IsMeasurement && node.PhysicalQuantity != null && value != node.Unit)
		{
			var defaultUnit = OpcServerConfiguration.Units[node.PhysicalQuantity.SystemName].Unit;
			var dataEntity = node.ConfigurationNode as IDataEntity;
			// An override is kept when the unit differs from that default, or when the node's data
			// entity has its own DefaultUnit that differs; since && binds tighter, choosing the
			// quantity default still stores an exception if the data entity defaults to another
			// unit.
			if (value != defaultUnit || dataEntity != null && dataEntity.DefaultUnit != value)
			{
				if (OpcServerConfiguration.MappingExceptions.TryGetValue(node.Identifier, out var exception))
				{
					exception.Unit = value;
				}
				else
				{
					OpcServerConfiguration.MappingExceptions.Add(node.Identifier,
						new MappingExceptionConfiguration
						{
							Identifier = node.Identifier,
							Unit = value
						});
				}
			}
			else if (OpcServerConfiguration.MappingExceptions.TryGetValue(node.Identifier, out var existing) && existing.Rectifier != null)
			{
				// An exception that also overrides the qualifier is kept, without the unit override.
				existing.Unit = null;
			}
			else
			{
				// Without a qualifier override the whole entry is removed.
				OpcServerConfiguration.MappingExceptions.Remove(node.Identifier);
			}
		}
	}

	/// <summary>
	/// Same scheme as SetUnit, with the node's PreferredRectifier as the default and no
	/// physical-quantity requirement.
	/// </summary>
	protected void SetRectifier(OpcTreeNode node, Rectifier value)
	{
		if (node.IsMeasurement && value != node.Rectifier)
		{
			var defaultRectifier = node.PreferredRectifier;
			if (value != defaultRectifier)
			{
				if (OpcServerConfiguration.MappingExceptions.TryGetValue(node.Identifier, out var exception))
				{
					exception.Rectifier = value;
				}
				else
				{
					OpcServerConfiguration.MappingExceptions.Add(node.Identifier,
						new MappingExceptionConfiguration
						{
							Identifier = node.Identifier,
							Rectifier = value
						});
				}
			}
			else if (OpcServerConfiguration.MappingExceptions.TryGetValue(node.Identifier, out var existing) && existing.Unit != null)
			{
				// An exception that also overrides the unit is kept, without the qualifier override.
				existing.Rectifier = null;
			}
			else
			{
				// Without a unit override the whole entry is removed.
				OpcServerConfiguration.MappingExceptions.Remove(node.Identifier);
			}
		}
	}

	/// <summary>
	/// True only for measurements that have an entry in MappingExceptions, whatever that entry
	/// overrides.
	/// </summary>
	protected bool IsOneMappingException(OpcTreeNode node)
	{
		return node.IsMeasurement && OpcServerConfiguration.MappingExceptions.TryGetValue(node.Identifier, out var exception);
	}

	/// <summary>
	/// Understands Equal comparisons, In lists and And/Or groups on the three fields; anything
	/// else, including null, other operators, unknown fields or a null value, returns true so it
	/// never hides a row. The casts throw InvalidCastException if operands have another shape.
	/// </summary>
	private bool EvaluateFilterCriteria(CriteriaOperator criteriaOperator)
	{
		if (criteriaOperator is BinaryOperator binaryOperator)
		{
			if (binaryOperator.OperatorType == BinaryOperatorType.Equal)
			{
				var operandValue = (OperandValue)binaryOperator.RightOperand;
				if (operandValue.Value != null)
				{
					switch (((OperandProperty)binaryOperator.LeftOperand).PropertyName)
					{
						case FIELD_MEASUREMENT:
							return operandValue.Value.ToString() == Measurement;
						case FIELD_UNIT:
							return operandValue.Value.ToString() == ConfigurationPane.FormatUnit(PhysicalQuantity, Unit, OpcServerConfiguration, DataEntity, false);
						case FIELD_RECTIFIER:
							return operandValue.Value.ToString() == ConfigurationPane.FormatQualifier(PreferredRectifier, Rectifier, false);
					}
				}
			}
		}
		else if (criteriaOperator is InOperator inOperator)
		{
			// Contains compares with default equality, so only values equal to the formatted
			// string, usually string values, can match.
			var values = ((InOperator)criteriaOperator).Operands.Select(x => ((OperandValue)x).Value);
			switch (((OperandProperty)inOperator.LeftOperand).PropertyName)
			{
				case FIELD_MEASUREMENT:
					return values.Contains(Measurement);
				case FIELD_UNIT:
					return values.Contains(ConfigurationPane.FormatUnit(PhysicalQuantity, Unit, OpcServerConfiguration, DataEntity, false));
				case FIELD_RECTIFIER:
					return values.Contains(ConfigurationPane.FormatQualifier(PreferredRectifier, Rectifier, false));
			}
		}
		else if (criteriaOperator is GroupOperator groupOperator)
		{
			switch (groupOperator.OperatorType)
			{
				case GroupOperatorType.And:
					// Every operand of the group is evaluated.
					return groupOperator.Operands.All(o => EvaluateFilterCriteria(o));
				// Any returns false on an empty Or group, whereas All returns true on an empty And
				// group.
				case GroupOperatorType.Or:
					return groupOperator.Operands.Any(o => EvaluateFilterCriteria(o));
			}
		}
		// Reached by every criterion this method does not understand, counting it as matched.
		return true;
	}

	#endregion
}

/// <summary>
/// Adapter for a single OpcTreeNode; every value is read from the wrapped node at the time it is
/// requested.
/// </summary>
public class OpcTreeNodeAdapter : OpcTreeNodeAdapterBase
{
	#region Private Fields

	/// <summary>
	/// Replaced by Update, which also rebuilds the children from the new node.
	/// </summary>
	private OpcTreeNode m_opcTreeNode;

	#endregion

	#region Construction and Initialization

	public OpcTreeNodeAdapter(OpcServerConfiguration opcServerConfiguration, OpcTreeNode opcTreeNode)
		: base(opcServerConfiguration)
	{
		// Update recurses through UpdateChildren, so the whole subtree of adapters is built during
		// construction.
		Update(opcServerConfiguration, opcTreeNode);
	}

	#endregion

	#region Overrides

	public override string FullTagName => m_opcTreeNode.FullTagName;

	public override string Measurement => m_opcTreeNode.LocalTagName;

	public override ConfigurationNodeType Type => m_opcTreeNode.ConfigurationNodeType;

	public override bool IsMeasurement => m_opcTreeNode.IsMeasurement;

	public override PhysicalQuantity PhysicalQuantity => m_opcTreeNode.PhysicalQuantity;

	public override Unit Unit
	{
		get => m_opcTreeNode.Unit;
		set => SetUnit(m_opcTreeNode, value);
	}

	public override IDataEntity DataEntity => m_opcTreeNode.ConfigurationNode as IDataEntity;

	public override Rectifier Rectifier
	{
		get => m_opcTreeNode.Rectifier;
		set => SetRectifier(m_opcTreeNode, value);
	}

	public override Rectifier PreferredRectifier => m_opcTreeNode.PreferredRectifier;

	public override bool IsMappingException => IsOneMappingException(m_opcTreeNode);

	/// <summary>
	/// Reports 0 or 1, not the number of conflicting nodes.
	/// </summary>
	public override int ConflictsNumber => m_opcTreeNode.ConflictingNodes.Any() ? 1 : 0;

	public override string[] LocalConflictingPaths
	{
		get
		{
			// When there are conflicts and the node itself is not among them, it is added so every
			// party is listed; for example A conflicting with B yields the full configuration
			// names of B and A, and no conflicts yields an empty array.
			var nodes = m_opcTreeNode.ConflictingNodes.ToList();
			if (nodes.Any() && nodes.All(c => c.FullTagName != m_opcTreeNode.FullTagName))
			{
				nodes.Add(m_opcTreeNode);
			}

			return nodes.Select(n => n.ConfigurationFullName).ToArray();
		}
	}

	public override void GetAllPhysicalQuantities(HashSet<PhysicalQuantity> physicalQuantities)
	{
		if (m_opcTreeNode.PhysicalQuantity != null)
		{
			physicalQuantities.Add(m_opcTreeNode.PhysicalQuantity);
		}
		foreach (var opcGroupTreeNodeAdapter in Children)
		{
			((IOpcTreeNodeAdapter)opcGroupTreeNodeAdapter).GetAllPhysicalQuantities(physicalQuantities);
		}
	}

	public override void GetAllDataEntityNames(HashSet<string> names)
	{
		if (m_opcTreeNode.ConfigurationNode is IDataEntity)
		{
			// The name is passed through OpcTreeNode.FormatLocalTagName before being added.
			names.Add(OpcTreeNode.FormatLocalTagName(m_opcTreeNode.ConfigurationNode.Name));
		}

		foreach (var opcGroupTreeNodeAdapter in Children)
		{
			opcGroupTreeNodeAdapter.GetAllDataEntityNames(names);
		}
	}

	#endregion

	#region Public methods

	/// <summary>
	/// Nodes are grouped by LocalTagName: a name carried by one node gets an OpcTreeNodeAdapter, a
	/// name shared by several gets a GroupOpcTreeNodeAdapter; an adapter of the right kind is
	/// updated in place, one of the wrong kind is removed and replaced.
	/// </summary>
	public static void UpdateChildren<T>(BindingList<T> list, IEnumerable<OpcTreeNode> opcTreeNodes, OpcServerConfiguration opcServerConfiguration) where T : class, IOpcTreeNodeAdapter
	{
		var existingNames = new List<string>();
		foreach (var grouping in opcTreeNodes.GroupBy(c => c.LocalTagName))
		{
			existingNames.Add(grouping.Key);
			// Adapters are matched by Measurement, so only the first adapter with a given name is
			// reused.
			var opcTreeNodeAdapter = list.FirstOrDefault(a => a.Measurement == grouping.Key);
			if (grouping.Count() > 1)
			{
				if (opcTreeNodeAdapter == null)
				{
					opcTreeNodeAdapter = new GroupOpcTreeNodeAdapter(opcServerConfiguration, grouping) as T;
					list.Add(opcTreeNodeAdapter);
				}
				else if (opcTreeNodeAdapter is GroupOpcTreeNodeAdapter)
				{
					(opcTreeNodeAdapter as GroupOpcTreeNodeAdapter).Update(opcServerConfiguration, grouping);
				}
				else
				{
					list.Remove(opcTreeNodeAdapter);
					opcTreeNodeAdapter = new GroupOpcTreeNodeAdapter(opcServerConfiguration, grouping) as T;
					list.Add(opcTreeNodeAdapter);
				}
			}
			else
			{
				if (opcTreeNodeAdapter == null)
				{
					opcTreeNodeAdapter = new OpcTreeNodeAdapter(opcServerConfiguration, grouping.First()) as T;
					list.Add(opcTreeNodeAdapter);
				}
				else if (opcTreeNodeAdapter is OpcTreeNodeAdapter)
				{
					(opcTreeNodeAdapter as OpcTreeNodeAdapter).Update(opcServerConfiguration, grouping.First());
				}
				else
				{
					list.Remove(opcTreeNodeAdapter);
					opcTreeNodeAdapter = new OpcTreeNodeAdapter(opcServerConfiguration, grouping.First()) as T;
					list.Add(opcTreeNodeAdapter);
				}
			}
		}

		// ToArray takes a snapshot because removing from the list while enumerating it would
		// throw; adapters whose name no longer occurs among the nodes are dropped.
		foreach (var opcTreeNodeAdapter in list.Where(a => !existingNames.Contains(a.Measurement)).ToArray())
		{
			list.Remove(opcTreeNodeAdapter);
		}
	}

	/// <summary>
	/// Adapters of children whose names persist are kept and updated rather than recreated.
	/// </summary>
	public void Update(OpcServerConfiguration opcServerConfiguration, OpcTreeNode opcTreeNode)
	{
		m_opcTreeNode = opcTreeNode;
		UpdateChildren(Children, m_opcTreeNode.Children, opcServerConfiguration);
	}

	#endregion
}
