/*
 * Parameter pane that shows the bound node's configuration object in a PropertyGrid sorted
 * alphabetically and without a toolbar. It replaces the base control binding: binding sets the
 * grid's object, unbinding clears it, and no controls are registered with the controls manager.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

public class GridPane : ParameterBasePane
{
	private IContainer components;

	private PropertyGrid m_grid;

	public GridPane()
	{
		InitializeComponent();
	}

	protected override void BindParameters()
	{
		m_grid.SelectedObject = GetObject<IConfigurationNode>();
	}

	protected override void UnbindParameters()
	{
		m_grid.SelectedObject = null;
	}

	protected override void RegisterControls()
	{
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
		m_grid = new PropertyGrid();
		SuspendLayout();
		m_grid.Dock = DockStyle.Fill;
		m_grid.Location = new System.Drawing.Point(0, 0);
		m_grid.Name = "m_grid";
		m_grid.PropertySort = PropertySort.Alphabetical;
		m_grid.Size = new System.Drawing.Size(608, 498);
		m_grid.TabIndex = 1;
		m_grid.ToolbarVisible = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(m_grid);
		base.Name = "GridPane";
		base.Size = new System.Drawing.Size(608, 498);
		ResumeLayout(performLayout: false);
	}
}
