using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using DevExpress.XtraTreeList;

namespace ch.AlraBex.Lantaria.Controls
{
	public partial class ConfigurationTreeNode : TreeList.IVirtualTreeListData
	{
		private readonly BindingList<ConfigurationTreeNode> _children = new BindingList<ConfigurationTreeNode>();
		private readonly List<ILantariaEntity> _entities = new List<ILantariaEntity>();
		private string _filterText;

		public IConfigurationNode ConfigurationNode { get; }

		public ConfigurationNodeType Type => ConfigurationNode.Type;

		public string Name => ConfigurationNode.Name;

		public bool Expanded { get; set; }

		public bool Checked { get; set; }

		public bool Visible { get; private set; } = true;

		public int FilterMatchesCount { get; private set; }

		public IEnumerable<ConfigurationTreeNode> Children => _children;

		public IEnumerable<ILantariaEntity> Entities
		{
			get
			{
				foreach (var entity in _entities)
				{
					yield return entity;
				}
				foreach (var child in _children)
				{
					foreach (var entity in child.Entities)
					{
						yield return entity;
					}
				}
			}
		}

		public string FilterText
		{
			get { return _filterText; }
			set
			{
				_filterText = value;
				foreach (var child in _children)
				{
					child.FilterText = value;
				}
				var matches = !string.IsNullOrEmpty(value) && Name != null && Name.IndexOf(value, StringComparison.CurrentCultureIgnoreCase) >= 0;
				FilterMatchesCount = (matches ? 1 : 0) + _children.Where(c => c.Visible).Sum(c => c.FilterMatchesCount);
				Visible = string.IsNullOrEmpty(value) || matches || _children.Any(c => c.Visible);
			}
		}

		protected ConfigurationTreeNode(IConfigurationNode configurationNode, ConfigurationView view)
		{
			ConfigurationNode = configurationNode ?? throw new ArgumentNullException(nameof(configurationNode));
		}

		public static ConfigurationTreeNode CreateNode(IConfigurationNode configurationNode, ConfigurationView view, string filterText, bool showSystemData, bool recursive, Predicate<IConfigurationNode> expandedState, Predicate<IConfigurationNode> nodeSelector, IEnumerable<ConfigurationNodeType> hiddenConfigurationNodeTypes, Dictionary<ConfigurationView, ConfigurationNodeType[]> nodeTypesForView)
		{
			var node = new ConfigurationTreeNode(configurationNode, view);
			node.Expanded = expandedState != null && expandedState(configurationNode);
			if (configurationNode is ILantariaEntity entity && (showSystemData || entity.DataDomain != DataDomain.System))
			{
				node._entities.Add(entity);
			}
			if (recursive)
			{
				ConfigurationNodeType[] typesForView = null;
				if (nodeTypesForView != null && view != null)
				{
					nodeTypesForView.TryGetValue(view, out typesForView);
				}
				foreach (var child in configurationNode.GetChildren(view))
				{
					if (child.IsHidden(view) || (hiddenConfigurationNodeTypes != null && hiddenConfigurationNodeTypes.Any(t => child.Type.Is(t))))
					{
						continue;
					}
					if (typesForView != null && !typesForView.Any(t => child.Type.Is(t)))
					{
						continue;
					}
					var childNode = CreateNode(child, view, null, showSystemData, true, expandedState, nodeSelector, hiddenConfigurationNodeTypes, nodeTypesForView);
					if (nodeSelector == null || nodeSelector(child) || childNode._children.Count > 0)
					{
						node._children.Add(childNode);
					}
				}
			}
			if (!string.IsNullOrEmpty(filterText))
			{
				node.FilterText = filterText;
			}
			return node;
		}

		public bool HasSelectedChildren()
		{
			return _children.Any(c => c.Checked || c.HasSelectedChildren());
		}

		public virtual void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
		{
			info.Children = _children;
		}

		public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
		{
			switch (info.Column.FieldName)
			{
				case "Name":
					info.CellData = Name;
					break;
				case "DataType":
					info.CellData = (ConfigurationNode as ILantariaEntity)?.DataType;
					break;
			}
		}

		public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
		{
		}
	}
}
