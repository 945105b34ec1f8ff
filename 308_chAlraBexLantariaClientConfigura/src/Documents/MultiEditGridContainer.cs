/*
 * Document control that shows a multi-edit tree node's objects in a MultiEditGrid, with a text
 * filter above it. Assigning Node resets the grid, then loads the node's objects and the union of
 * property columns for all involved types. Grid selection changes and access-right updates push
 * the selected configuration nodes, each wrapped with the node, into the attached property-grid
 * tool window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.TreeList;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;

public class MultiEditGridContainer : ConfiguratorDocumentClientControl
{
	private MultiEditTreeNode m_node;

	private IContainer components;

	private Controls.MultiEditGrid m_grid;

	private TreeListStringFilter m_filter;

	public override string DocumentTypeKey => typeof(Controls.MultiEditGrid).FullName;

	public override IConfiguratorTreeNode Node
	{
		get
		{
			return m_node;
		}
		set
		{
			// The previous node's columns and rows are cleared before switching. A value that is
			// not a MultiEditTreeNode leaves the grid empty.
			if (m_node != null)
			{
				m_grid.AvailableProperties = new LantariaConfiguratorPropertyDescriptor[0];
				m_grid.DisplayObjects = new object[0];
			}
			// m_node is assigned before GetAvailableProperties runs, because that method reads it.
			m_node = value as MultiEditTreeNode;
			if (m_node != null)
			{
				object[] array = m_node.GetObjects().Cast<object>().ToArray();
				m_grid.AvailableProperties = GetAvailableProperties(array);
				m_grid.DisplayObjects = array;
				m_filter.TreeList = m_grid;
			}
		}
	}

	public PropertyGridToolWindow PropertyGridToolWindow { get; set; }

	public MultiEditGridContainer()
	{
		InitializeComponent();
		m_grid.SelectedObjectsChanged += OnGridSelectedObjectsChanged;
	}

	public override void ApplyAccessRights()
	{
		base.ApplyAccessRights();
		RefreshSelectedObjects();
	}

	private LantariaConfiguratorPropertyDescriptor[] GetAvailableProperties(IEnumerable<object> objects)
	{
		List<LantariaConfiguratorPropertyDescriptor> properties = new List<LantariaConfiguratorPropertyDescriptor>();
		if (m_node != null)
		{
			// Types come from the objects plus the node's declared content types, so columns exist
			// even for types with no object present. For example, objects of type A with content
			// types A and B give [A, B].
			List<Type> allTypes = objects.Select((object o) => o.GetType()).Distinct().ToList();
			foreach (Type item in m_node.ContentTypes.Distinct().Where((Type type) => !allTypes.Contains(type)))
			{
				allTypes.Add(item);
			}
			IEnumerable<LantariaConfiguratorPropertyDescriptor[]> source = allTypes.Select((Type type) => m_node.GetPropertyDescriptors(type, true, false));
			foreach (LantariaConfiguratorPropertyDescriptor[] item2 in source)
			{
				// A descriptor is dropped when an equal one is already collected for the same
				// component type, so each type contributes each property once.
				properties.AddRange(item2.Where((LantariaConfiguratorPropertyDescriptor d) => !properties.Where((LantariaConfiguratorPropertyDescriptor p) => p.ComponentType == d.ComponentType).Contains(d)));
			}
		}
		return properties.ToArray();
	}

	private void OnGridSelectedObjectsChanged(object sender, EventArgs e)
	{
		RefreshSelectedObjects();
	}

	private void RefreshSelectedObjects()
	{
		if (PropertyGridToolWindow != null)
		{
			// Selected items that are not configuration nodes are left out of the tool window.
			PropertyGridToolWindow.SelectedObjects = (from cn in m_grid.SelectedObjects.OfType<IConfigurationNode>()
				select new Utils.MultiEditConfigurationNodeWrapper(cn, m_node)).ToArray();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		base.AutoScaleMode = AutoScaleMode.Font;
		m_filter = new TreeListStringFilter();
		m_grid = new Controls.MultiEditGrid();
		SuspendLayout();
		m_filter.Dock = DockStyle.Top;
		m_filter.Location = new System.Drawing.Point(0, 0);
		m_filter.Margin = new Padding(0);
		m_filter.Name = "m_filter";
		m_filter.Size = new System.Drawing.Size(738, 28);
		m_filter.TabIndex = 0;
		m_filter.TreeList = null;
		m_grid.Dock = DockStyle.Fill;
		m_grid.Location = new System.Drawing.Point(0, 28);
		m_grid.Name = "m_grid";
		m_grid.Size = new System.Drawing.Size(738, 245);
		m_grid.TabIndex = 1;
		base.Controls.Add(m_grid);
		base.Controls.Add(m_filter);
		ResumeLayout(performLayout: false);
	}
}
