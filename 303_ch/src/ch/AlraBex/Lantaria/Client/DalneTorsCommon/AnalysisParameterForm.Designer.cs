using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Properties;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Nevron.UI.WinForm.Controls;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
  /// <summary>
  /// Analysis Parameter dialog User Interface.
  /// </summary>
  internal class AnalysisParameterForm : LantariaDialogFormBase
  {
    private const int HEIGHTOFFSET = 50;
    private readonly AnalysisParameterDialog m_analysisParameterDialog;

    private IEnumerable<IAnalysisParameterEntity> m_entities;

    private readonly EditorsGlobalResources m_editorFactory;

    private readonly List<global::Lantaria.AnalysisParameter.Editors.IAnalysisParameterItemEditor> m_currentEditors = new List<global::Lantaria.AnalysisParameter.Editors.IAnalysisParameterItemEditor>();

    /// <summary>
    /// Initializes a new instance of the <see cref="AnalysisParameterForm" /> class.
    /// </summary>
    public AnalysisParameterForm( AnalysisParameterDialog analysisParameterDialog )
    {
      InitializeComponent();
      m_analysisParameterDialog = analysisParameterDialog;
      m_editorFactory = new EditorsGlobalResources( m_analysisParameterDialog.ActiveConfiguration, analysisParameterDialog.AcceptedAnalysisParameterDefinitions );

      m_tblMain.RowStyles[0].SizeType = SizeType.Absolute;
      m_tblMain.RowStyles[0].Height = 0;
    }

    public void UpdateEditor( IEnumerable<IAnalysisParameterEntity> entities )
    {
      m_entities = entities;
      m_currentEditors.Clear();
      m_tabController.TabPages.Clear();
     
      foreach( var g in m_entities.GroupBy( e => e.Type ) )
      {
        var editor = m_editorFactory.GetEditor( g.Key );

        editor.ConfigureForItemsCreation( g.ToList() );
        m_currentEditors.Add( editor );
        var view = editor.Control;
        view.Dock = DockStyle.Fill;
       
        NTabPage tp = new NTabPage()
        {
          Text = editor.EditorName,
          AutoSize = true,
          AutoSizeMode = AutoSizeMode.GrowOnly
        };
        tp.Controls.Add( view );
        m_tabController.TabPages.Add( tp );
      }

      int maxHeight = m_currentEditors.Select( e => e.Control.Height ).Max();
      Trace.WriteLine( string.Format( AnalysisParameter.Resources.AnalysisParameter.WindowTitle_UpdatingViewSelection, maxHeight ) );
      m_tblMain.RowStyles[1].SizeType = SizeType.Absolute;
      m_tblMain.RowStyles[1].Height = maxHeight + HEIGHTOFFSET;

    }

    public void UpdateEditorAndSetCommonValues(IEnumerable<IAnalysisParameterItem> items)
    {
      var itemAndEntities = new Dictionary<IAnalysisParameterItem, IAnalysisParameterEntity>();
      var allEntities = m_analysisParameterDialog.AcceptedDataEntities;
      foreach (var item in items)
      {
        var entity = allEntities.FirstOrDefault(e => e.Id.Equals(item.ConfigurationNodeId));
        if (entity != null)
        {
          var definition = new AnalysisParameterDefinition(item.DefinitionId);
          IAnalysisParameterEntity parameter = null;
          if (entity.AnalysisParameterEntities.TryGetValue(definition, out parameter))
          {
            itemAndEntities.Add(item, parameter);
          }
        }


      }
      if (itemAndEntities.Count == 0)
      {
        return;
      }

      UpdateEditor(itemAndEntities.Values);
       foreach( var ap in itemAndEntities.Keys.GroupBy(i=>itemAndEntities[i].Type ))
       {
         this.m_editorFactory.GetEditor(ap.Key).ConfigureForItemsModification(ap.ToList());
       }


    }

    public IEnumerable<IAnalysisParameterItem> GetItemsToUpdate()
    {
      var l = new List<IAnalysisParameterItem>();
      foreach( var editor in this.m_currentEditors )
      {
        l.AddRange( editor.GetModifiedItems() );
      }
      return l;
    }

    public IEnumerable<IAnalysisParameterItem> GetItemsToCreate()
    {
      var l = new List<IAnalysisParameterItem>();
      foreach( var g in m_entities.GroupBy( e => e.Type ) )
      {
        var editor = m_editorFactory.GetEditor( g.Key );

        l.AddRange( editor.GetCreatedItems() );
      }
      return l;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      m_tblMain = new TableLayoutPanel();
      flowLayoutPanel1 = new FlowLayoutPanel();
      nButton1 = new NButton();
      nButton2 = new NButton();
      m_tabController = new NTabControl();
      m_tblMain.SuspendLayout();
      flowLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_tblMain
      // 
      m_tblMain.AutoSize = true;
      m_tblMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_tblMain.ColumnCount = 1;
      m_tblMain.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
      m_tblMain.Controls.Add( flowLayoutPanel1, 0, 2 );
      m_tblMain.Controls.Add( m_tabController, 0, 1 );
      m_tblMain.Dock = DockStyle.Fill;
      m_tblMain.Location = new System.Drawing.Point( 5, 5 );
      m_tblMain.Name = "m_tblMain";
      m_tblMain.RowCount = 3;
      m_tblMain.RowStyles.Add( new RowStyle() );
      m_tblMain.RowStyles.Add( new RowStyle( SizeType.Absolute, 100F ) );
      m_tblMain.RowStyles.Add( new RowStyle() );
      m_tblMain.Size = new System.Drawing.Size( 374, 208 );
      m_tblMain.TabIndex = 3;
      // 
      // flowLayoutPanel1
      // 
      flowLayoutPanel1.AutoSize = true;
      flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      flowLayoutPanel1.Controls.Add( nButton1 );
      flowLayoutPanel1.Controls.Add( nButton2 );
      flowLayoutPanel1.Dock = DockStyle.Fill;
      flowLayoutPanel1.Location = new System.Drawing.Point( 0, 100 );
      flowLayoutPanel1.Margin = new Padding( 0 );
      flowLayoutPanel1.Name = "flowLayoutPanel1";
      flowLayoutPanel1.RightToLeft = RightToLeft.Yes;
      flowLayoutPanel1.Size = new System.Drawing.Size( 374, 108 );
      flowLayoutPanel1.TabIndex = 10;
      // 
      // nButton1
      // 
      nButton1.DialogResult = DialogResult.Cancel;
      nButton1.ImeMode = ImeMode.NoControl;
      nButton1.Location = new System.Drawing.Point( 296, 3 );
      nButton1.Name = "nButton1";
      nButton1.Palette.CheckedDark = Color.FromArgb( 208, 221, 242 );
      nButton1.Palette.CheckedLight = Color.FromArgb( 208, 221, 242 );
      nButton1.Palette.ControlBorder = Color.FromArgb( 127, 157, 185 );
      nButton1.Palette.ControlDark = Color.FromArgb( 214, 211, 205 );
      nButton1.Palette.ControlLight = Color.FromArgb( 248, 247, 240 );
      nButton1.Palette.HighlightDark = Color.FromArgb( 174, 196, 232 );
      nButton1.Palette.HighlightLight = Color.FromArgb( 174, 196, 232 );
      nButton1.Palette.Menu = Color.FromArgb( 255, 255, 255 );
      nButton1.Palette.PressedLight = Color.FromArgb( 193, 210, 238 );
      nButton1.Palette.SecondaryBorder = Color.FromArgb( 250, 250, 250 );
      nButton1.Palette.SelectedBorder = Color.FromArgb( 17, 35, 66 );
      nButton1.Size = new System.Drawing.Size( 75, 23 );
      nButton1.TabIndex = 0;
      nButton1.Text = "Cancel";
      nButton1.UseVisualStyleBackColor = false;
      // 
      // nButton2
      // 
      nButton2.DialogResult = DialogResult.OK;
      nButton2.ImeMode = ImeMode.NoControl;
      nButton2.Location = new System.Drawing.Point( 215, 3 );
      nButton2.Name = "nButton2";
      nButton2.Palette.CheckedDark = Color.FromArgb( 208, 221, 242 );
      nButton2.Palette.CheckedLight = Color.FromArgb( 208, 221, 242 );
      nButton2.Palette.ControlBorder = Color.FromArgb( 127, 157, 185 );
      nButton2.Palette.ControlDark = Color.FromArgb( 214, 211, 205 );
      nButton2.Palette.ControlLight = Color.FromArgb( 248, 247, 240 );
      nButton2.Palette.HighlightDark = Color.FromArgb( 174, 196, 232 );
      nButton2.Palette.HighlightLight = Color.FromArgb( 174, 196, 232 );
      nButton2.Palette.Menu = Color.FromArgb( 255, 255, 255 );
      nButton2.Palette.PressedLight = Color.FromArgb( 193, 210, 238 );
      nButton2.Palette.SecondaryBorder = Color.FromArgb( 250, 250, 250 );
      nButton2.Palette.SelectedBorder = Color.FromArgb( 17, 35, 66 );
      nButton2.Size = new System.Drawing.Size( 75, 23 );
      nButton2.TabIndex = 1;
      nButton2.Text = "OK";
      nButton2.UseVisualStyleBackColor = false;
      // 
      // m_tabController
      // 
      m_tabController.AutoSize = true;
      m_tabController.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_tabController.Dock = DockStyle.Fill;
      m_tabController.Location = new System.Drawing.Point( 3, 3 );
      m_tabController.Name = "m_tabController";
      m_tabController.Padding = new Padding( 4, 24, 4, 4 );
      m_tabController.Palette.CheckedDark = Color.FromArgb( 208, 221, 242 );
      m_tabController.Palette.CheckedLight = Color.FromArgb( 208, 221, 242 );
      m_tabController.Palette.ControlBorder = Color.FromArgb( 127, 157, 185 );
      m_tabController.Palette.ControlDark = Color.FromArgb( 214, 211, 205 );
      m_tabController.Palette.ControlLight = Color.FromArgb( 248, 247, 240 );
      m_tabController.Palette.HighlightDark = Color.FromArgb( 174, 196, 232 );
      m_tabController.Palette.HighlightLight = Color.FromArgb( 174, 196, 232 );
      m_tabController.Palette.Menu = Color.FromArgb( 255, 255, 255 );
      m_tabController.Palette.PressedLight = Color.FromArgb( 193, 210, 238 );
      m_tabController.Palette.SecondaryBorder = Color.FromArgb( 250, 250, 250 );
      m_tabController.Palette.SelectedBorder = Color.FromArgb( 17, 35, 66 );
      m_tabController.Selectable = true;
      m_tabController.SelectedIndex = -1;
      m_tabController.Size = new System.Drawing.Size( 368, 94 );
      m_tabController.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.Fit;
      m_tabController.TabIndex = 4;
      // 
      // AnalysisParameterForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.BackColor = SystemColors.Control;
      this.ClientSize = new System.Drawing.Size( 384, 218 );
      this.Controls.Add( m_tblMain );
      this.MinimumSize = new System.Drawing.Size( 400, 200 );
      this.Name = "AnalysisParameterForm";
      this.Text = AnalysisParameter.Resources.AnalysisParameter.WindowTitle_EditingAnalysisParameters;
      m_tblMain.ResumeLayout( false );
      m_tblMain.PerformLayout();
      flowLayoutPanel1.ResumeLayout( false );
      this.ResumeLayout( false );
      this.PerformLayout();

    }

    #endregion

    private IContainer components;
    private TableLayoutPanel m_tblMain;
    private NTabControl m_tabController;
    private FlowLayoutPanel flowLayoutPanel1;
    private NButton nButton1;
    private NButton nButton2;
  }
}
