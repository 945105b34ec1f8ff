/*
 * Builds a pane with a label, the fieldbus viewer and Load and Save buttons. Load reads a text
 * file and stores its content in the FIELDBUS entry of the pane's Telvodex2CardGraphNode, not in
 * the viewer itself. Save writes the viewer's current Text to a file. Both use ASCII encoding, so
 * characters outside ASCII do not survive a round trip. The viewer's default search dialog is
 * replaced by the custom search form.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes;

public class FieldbusPane : ParameterBasePane
{
	private IContainer components;

	private TableLayoutPanel m_tableLayoutPanelMain;

	private SimpleButton m_simpleButtonSave;

	private SimpleButton m_simpleButtonLoad;

	private LabelControl m_labelControlFieldbusConfiguration;

	private OpenFileDialog m_openFileDialog;

	private SaveFileDialog m_saveFileDialog;

	private Controls.FieldbusConfigurationControl m_fieldbusConfigurationControl;

	public FieldbusPane()
	{
		InitializeComponent();
	}

	public override void ApplyAccessRights()
	{
	}

	protected override void RegisterControls()
	{
		// Registers the viewer under the same FIELDBUS key that the Load handler writes to.
		base.ControlsManager.RegisterControl(m_fieldbusConfigurationControl, Graphs.Telvodex2CardGraphNode.FIELDBUS);
	}

	private void OnSimpleButtonLoadClick(object sender, EventArgs e)
	{
		Graphs.Telvodex2CardGraphNode parameterPanePane = GetGraphNode<Graphs.Telvodex2CardGraphNode>();
		// Does nothing if the pane has no graph node of this type or the user cancels the dialog.
		if (parameterPanePane == null || m_openFileDialog.ShowDialog(this) != DialogResult.OK)
		{
			return;
		}
		// Keeps the previous cursor so the finally block restores it even if reading fails.
		Cursor cursor = base.Cursor;
		base.Cursor = Cursors.WaitCursor;
		// The value goes through the node's IBindingSource indexer; Encoding.ASCII decodes bytes
		// above 127 as '?'.
		try
		{
			using StreamReader streamReader = new StreamReader(new FileStream(m_openFileDialog.FileName, FileMode.Open, FileAccess.Read), Encoding.ASCII);
			((IBindingSource)parameterPanePane)[Graphs.Telvodex2CardGraphNode.FIELDBUS].Value = streamReader.ReadToEnd();
		}
		finally
		{
			base.Cursor = cursor;
		}
	}

	private void OnSimpleButtonSaveClick(object sender, EventArgs e)
	{
		if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// FileMode.Create overwrites an existing file and truncates it first.
			try
			{
				using StreamWriter streamWriter = new StreamWriter(new FileStream(m_saveFileDialog.FileName, FileMode.Create, FileAccess.ReadWrite), Encoding.ASCII);
				streamWriter.Write(m_fieldbusConfigurationControl.Text);
				streamWriter.Flush();
			}
			finally
			{
				base.Cursor = cursor;
			}
		}
	}

	private void FieldbusConfigurationControlSearchFormShowing(object sender, SearchFormShowingEventArgs e)
	{
		// Marking the event handled suppresses the default dialog, and the custom form's
		// DialogResult is passed back.
		Controls.FieldbusConfigurationControlCustomSearchFrom fieldbusConfigurationControlCustomSearchFrom = new Controls.FieldbusConfigurationControlCustomSearchFrom(e.ControllerParameters);
		SearchFormShowingEventArgs searchFormShowingEventArgs = e;
		searchFormShowingEventArgs.DialogResult = fieldbusConfigurationControlCustomSearchFrom.ShowDialog();
		searchFormShowingEventArgs.Handled = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FieldbusPane));
		m_tableLayoutPanelMain = new TableLayoutPanel();
		m_labelControlFieldbusConfiguration = new DevExpress.XtraEditors.LabelControl();
		m_simpleButtonLoad = new DevExpress.XtraEditors.SimpleButton();
		m_simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
		m_fieldbusConfigurationControl = new ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Controls.FieldbusConfigurationControl();
		m_openFileDialog = new OpenFileDialog();
		m_saveFileDialog = new SaveFileDialog();
		m_tableLayoutPanelMain.SuspendLayout();
		SuspendLayout();
		m_tableLayoutPanelMain.ColumnCount = 3;
		m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		m_tableLayoutPanelMain.Controls.Add(m_labelControlFieldbusConfiguration, 0, 0);
		m_tableLayoutPanelMain.Controls.Add(m_simpleButtonLoad, 1, 2);
		m_tableLayoutPanelMain.Controls.Add(m_simpleButtonSave, 2, 2);
		m_tableLayoutPanelMain.Controls.Add(m_fieldbusConfigurationControl, 0, 1);
		m_tableLayoutPanelMain.Dock = DockStyle.Fill;
		m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
		m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
		m_tableLayoutPanelMain.RowCount = 3;
		m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		m_tableLayoutPanelMain.Size = new System.Drawing.Size(843, 573);
		m_tableLayoutPanelMain.TabIndex = 0;
		m_labelControlFieldbusConfiguration.Anchor = AnchorStyles.Left;
		m_tableLayoutPanelMain.SetColumnSpan(m_labelControlFieldbusConfiguration, 3);
		m_labelControlFieldbusConfiguration.Location = new System.Drawing.Point(3, 5);
		m_labelControlFieldbusConfiguration.Name = "m_labelControlFieldbusConfiguration";
		m_labelControlFieldbusConfiguration.Size = new System.Drawing.Size(109, 13);
		m_labelControlFieldbusConfiguration.TabIndex = 2;
		m_labelControlFieldbusConfiguration.Text = "Fieldbus configuration";
		m_simpleButtonLoad.AutoSize = true;
		m_simpleButtonLoad.Image = (System.Drawing.Image)componentResourceManager.GetObject("m_simpleButtonLoad.Image");
		m_simpleButtonLoad.Location = new System.Drawing.Point(655, 548);
		m_simpleButtonLoad.Name = "m_simpleButtonLoad";
		m_simpleButtonLoad.Size = new System.Drawing.Size(95, 22);
		m_simpleButtonLoad.TabIndex = 1;
		m_simpleButtonLoad.Text = "Load file";
		m_simpleButtonLoad.Click += OnSimpleButtonLoadClick;
		m_simpleButtonSave.AutoSize = true;
		m_simpleButtonSave.Image = (System.Drawing.Image)componentResourceManager.GetObject("m_simpleButtonSave.Image");
		m_simpleButtonSave.Location = new System.Drawing.Point(756, 548);
		m_simpleButtonSave.Name = "m_simpleButtonSave";
		m_simpleButtonSave.Size = new System.Drawing.Size(84, 22);
		m_simpleButtonSave.TabIndex = 0;
		m_simpleButtonSave.Text = "Save file";
		m_simpleButtonSave.Click += OnSimpleButtonSaveClick;
		m_fieldbusConfigurationControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
		m_fieldbusConfigurationControl.BindingPropertyName = null;
		m_tableLayoutPanelMain.SetColumnSpan(m_fieldbusConfigurationControl, 3);
		m_fieldbusConfigurationControl.Dock = DockStyle.Fill;
		m_fieldbusConfigurationControl.EnableToolTips = true;
		m_fieldbusConfigurationControl.Location = new System.Drawing.Point(3, 27);
		m_fieldbusConfigurationControl.Name = "m_fieldbusConfigurationControl";
		m_fieldbusConfigurationControl.Options.Bookmarks.AllowNameResolution = false;
		m_fieldbusConfigurationControl.ReadOnly = true;
		m_fieldbusConfigurationControl.Size = new System.Drawing.Size(837, 515);
		m_fieldbusConfigurationControl.TabIndex = 3;
		m_fieldbusConfigurationControl.SearchFormShowing += FieldbusConfigurationControlSearchFormShowing;
		m_openFileDialog.Filter = "Text file|*.txt";
		m_saveFileDialog.Filter = "Text file|*.txt";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(m_tableLayoutPanelMain);
		base.Name = "FieldbusPane";
		base.Padding = new Padding(10);
		base.Size = new System.Drawing.Size(863, 593);
		m_tableLayoutPanelMain.ResumeLayout(false);
		m_tableLayoutPanelMain.PerformLayout();
		ResumeLayout(false);
	}
}
