/*
 * Shows a module's analog outputs in a read-only grid, one row per output, and lets a double-click
 * on a row open that output's node in the configurator tree. The constructor attaches a binding
 * list to the grid. BindParameters fills that list and UnbindParameters empties it, so each bind
 * must follow an unbind to avoid duplicate rows. Each row wraps an output in OutputInfo, whose
 * properties feed the grid columns by field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

[ToolboxItem(false)]
public class DmsXtranAnalogOutputsPane : ParameterBasePane
{
	public DmsXtranAnalogOutputsPane()
	{
		InitializeComponent();
		_outputInfos = new BindingList<OutputInfo>();
		m_gridControl.DataSource = _outputInfos;
	}

	protected override void RegisterControls()
	{
	}

	protected override void BindParameters()
	{
		base.BindParameters();
		// When no module is returned, the list stays empty and no columns are resized.
		var module = GetObject<DmsXtranModule>();
		if (module != null)
		{
			foreach (var item in module.AnalogOutputs)
			{
				// Rows are appended rather than replaced, so this relies on UnbindParameters
				// having cleared the list.
				_outputInfos.Add(new OutputInfo(item));
			}

			m_gridView.BestFitColumns();
		}
	}

	protected override void UnbindParameters()
	{
		base.UnbindParameters();
		_outputInfos.Clear();
	}

	private void OnGridDoubleClick(object sender, EventArgs e)
	{
		var pt = m_gridControl.PointToClient( System.Windows.Forms.Control.MousePosition );
		var info = m_gridView.CalcHitInfo(pt);
		// Only clicks on a row or cell navigate. Clicks on headers or empty grid space do nothing.
		var handled = info.InRow || info.InRowCell;
		if (handled)
		{
			// Converts the grid's row handle, which need not equal the list position, into an
			// index in _outputInfos. The range check drops negative or stale handles.
			int dataRow = m_gridView.GetDataSourceRowIndex(info.RowHandle);
			if ( dataRow >= 0 && dataRow < _outputInfos.Count )
			{
				var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(_outputInfos[dataRow].Output, Node.View);
				node?.ActivateNode();
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region private methods

	private void InitializeComponent()
	{
		m_gridControl = new DevExpress.XtraGrid.GridControl();
		m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
		m_colId = new DevExpress.XtraGrid.Columns.GridColumn();
		m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
		m_colType = new DevExpress.XtraGrid.Columns.GridColumn();
		m_colInput = new DevExpress.XtraGrid.Columns.GridColumn();
		((System.ComponentModel.ISupportInitialize)(m_gridControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(m_gridView)).BeginInit();
		SuspendLayout();
		// 
		// m_gridControl
		// 
		m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
		m_gridControl.Location = new System.Drawing.Point(0, 0);
		m_gridControl.MainView = m_gridView;
		m_gridControl.Name = "m_gridControl";
		m_gridControl.Size = new System.Drawing.Size(605, 520);
		m_gridControl.TabIndex = 0;
		m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			m_gridView});
		// 
		// m_gridView
		// 
		m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			m_colId,
			m_colName,
			m_colType,
			m_colInput});
		m_gridView.GridControl = m_gridControl;
		m_gridView.Name = "m_gridView";
		m_gridView.OptionsBehavior.Editable = false;
		m_gridView.OptionsBehavior.ReadOnly = true;
		m_gridView.OptionsView.ShowGroupPanel = false;
		this.m_gridView.DoubleClick += new EventHandler(OnGridDoubleClick);
		// 
		// m_colId
		// 
		m_colId.Caption = "Id";
		m_colId.FieldName = "Id";
		m_colId.Name = "m_colId";
		m_colId.Visible = true;
		m_colId.VisibleIndex = 0;
		// 
		// m_colName
		// 
		m_colName.Caption = "Output";
		m_colName.FieldName = "Name";
		m_colName.Name = "m_colName";
		m_colName.Visible = true;
		m_colName.VisibleIndex = 1;
		// 
		// m_colType
		// 
		m_colType.Caption = "Type";
		m_colType.FieldName = "Type";
		m_colType.Name = "m_colType";
		m_colType.Visible = true;
		m_colType.VisibleIndex = 2;
		// 
		// m_colInput
		// 
		m_colInput.Caption = "Input";
		m_colInput.FieldName = "Input";
		m_colInput.Name = "m_colInput";
		m_colInput.Visible = true;
		m_colInput.VisibleIndex = 3;
		// 
		// DmsXtranAnalogOutputsPane
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(m_gridControl);
		Name = "DmsXtranAnalogOutputsPane";
		Size = new System.Drawing.Size(605, 520);
		((System.ComponentModel.ISupportInitialize)(m_gridControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(m_gridView)).EndInit();
		ResumeLayout(false);

	}

	#endregion

	#region private fields

	private readonly BindingList<OutputInfo> _outputInfos;
	private System.ComponentModel.IContainer components;
	private DevExpress.XtraGrid.GridControl m_gridControl;
	private GridView m_gridView;
	private GridColumn m_colId;
	private GridColumn m_colName;
	private GridColumn m_colType;
	private GridColumn m_colInput;

	#endregion

	#region helper classes

	private class OutputInfo
	{
		/// <summary>
		/// OutputId is shown one-based, so OutputId 0 appears as Id 1.
		/// </summary>
		public int Id => _output.OutputId + 1;
		public string Name => _output.Name;
		public string Type => _output.OutputType.ToLocalizedString();
		public string Input
		{
			get
			{
				// Shows the AC or DC input that matches the output type, or an empty string if
				// that input is not set. Any other type throws when the grid reads the cell.
				switch (_output.OutputType)
				{
					case DmsXtranAnalogOutputType.Ac:
						if (_output.AcInput == null)
						{
							return string.Empty;
						}
						
						return _output.AcInput.Name;
					
					case DmsXtranAnalogOutputType.Dc:
						if (_output.DcInput == null)
						{
							return string.Empty;
						}

						return _output.DcInput.Name;
					
					default:
						throw new NotSupportedException();
				}
			}
		}
		public DmsXtranAnalogOutput Output => _output;

		public OutputInfo(DmsXtranAnalogOutput output)
		{
			if (output == null)
			{
				throw new ArgumentNullException(nameof(output));
			}

			_output = output;
		}

		private readonly DmsXtranAnalogOutput _output;
	}

	#endregion
}
