#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public partial class TrendPlot
	{
		#region Fields

		private const int MAINCURSOR_COLUMNWIDTH_PX = 225;
		private const int DELTACURSOR_COLUMNWIDTH_PX = 225;
		private const int CURSOR_DIFF_BASE_COLUMNWIDTH_PX = 75;
		private GridColumn m_slowRollColumn;

		private IContainer components;
		private TrendPlotActionBar m_actionBar;
		private BarManager m_barManager;
		private BarDockControl barDockControl1;
		private BarDockControl barDockControl2;
		private BarDockControl barDockControl3;
		private BarDockControl barDockControl4;
		private PopupMenu m_popupMenu;
		private PopupMenu m_popupMenuToolbar;
		private BarButtonItem m_barButtonItemSetBaseline;
		private BarButtonItem m_barButtonItemSetSlowRoll;

		#endregion

		#region Containerfunctions

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			this.UnregisterTrendPlotModelEvents();
			this.UnregisterDataCursorEvents();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.m_actionBar = new TrendPlotActionBar();
			this.m_barManager = new BarManager( this.components );
			this.barDockControl1 = new BarDockControl();
			this.barDockControl2 = new BarDockControl();
			this.barDockControl3 = new BarDockControl();
			this.barDockControl4 = new BarDockControl();
			this.m_barButtonItemSetBaseline = new BarButtonItem();
			this.m_barButtonItemSetSlowRoll = new BarButtonItem();
			this.m_popupMenu = new PopupMenu( this.components );
			this.m_popupMenuToolbar = new PopupMenu( this.components );
			( (ISupportInitialize)( this.m_barManager ) ).BeginInit();
			( (ISupportInitialize)( this.m_popupMenu ) ).BeginInit();
			( (ISupportInitialize)( this.m_popupMenuToolbar ) ).BeginInit();
			this.SuspendLayout();
			// 
			// m_actionBar
			// 
			this.m_actionBar.AutoSize = true;
			this.m_actionBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.m_actionBar.Dock = DockStyle.Fill;
			this.m_actionBar.Location = new System.Drawing.Point( 0, 0 );
			this.m_actionBar.Name = "m_actionBar";
			this.m_actionBar.Size = new System.Drawing.Size( 563, 23 );
			this.m_actionBar.TabIndex = 0;
			// 
			// m_barManager
			// 
			this.m_barManager.DockControls.Add( this.barDockControl1 );
			this.m_barManager.DockControls.Add( this.barDockControl2 );
			this.m_barManager.DockControls.Add( this.barDockControl3 );
			this.m_barManager.DockControls.Add( this.barDockControl4 );
			this.m_barManager.Form = this;
			this.m_barManager.Items.AddRange( new BarItem[]
                                          {
                                          	this.m_barButtonItemSetBaseline,
                                          	this.m_barButtonItemSetSlowRoll
                                          } );
			this.m_barManager.MaxItemId = 3;
			// 
			// barDockControl1
			// 
			this.barDockControl1.CausesValidation = false;
			this.barDockControl1.Dock = DockStyle.Top;
			this.barDockControl1.Location = new System.Drawing.Point( 0, 0 );
			this.barDockControl1.Size = new System.Drawing.Size( 569, 0 );
			// 
			// barDockControl2
			// 
			this.barDockControl2.CausesValidation = false;
			this.barDockControl2.Dock = DockStyle.Bottom;
			this.barDockControl2.Location = new System.Drawing.Point( 0, 531 );
			this.barDockControl2.Size = new System.Drawing.Size( 569, 0 );
			// 
			// barDockControl3
			// 
			this.barDockControl3.CausesValidation = false;
			this.barDockControl3.Dock = DockStyle.Left;
			this.barDockControl3.Location = new System.Drawing.Point( 0, 0 );
			this.barDockControl3.Size = new System.Drawing.Size( 0, 531 );
			// 
			// barDockControl4
			// 
			this.barDockControl4.CausesValidation = false;
			this.barDockControl4.Dock = DockStyle.Right;
			this.barDockControl4.Location = new System.Drawing.Point( 569, 0 );
			this.barDockControl4.Size = new System.Drawing.Size( 0, 531 );
			// 
			// m_barButtonItemSetBaseline
			// 
			this.m_barButtonItemSetBaseline.Caption = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.BarItemCaptionSetBaseline;
			this.m_barButtonItemSetBaseline.Id = 1;
			this.m_barButtonItemSetBaseline.Name = "m_barButtonItemSetBaseline";
			this.m_barButtonItemSetBaseline.ItemClick += OnBarButtonItemSetBaselineItemClick;
			// 
			// m_barButtonItemSetSlowRoll
			// 
			this.m_barButtonItemSetSlowRoll.Caption = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.BarItemCaptionSetSlowRoll;
			this.m_barButtonItemSetSlowRoll.Id = 2;
			this.m_barButtonItemSetSlowRoll.Name = "m_barButtonItemSetSlowRoll";
			this.m_barButtonItemSetSlowRoll.ItemClick += OnBarButtonItemSetSlowRollItemClick;
			// 
			// m_popupMenu
			// 
			this.m_popupMenu.LinksPersistInfo.AddRange( new LinkPersistInfo[]
                                                        {
                                                        	new LinkPersistInfo( this.BarButtonItemClearCurves ),
                                                        	new LinkPersistInfo( this.BarButtonItemProperties ),
                                                        	new LinkPersistInfo( this.BarButtonItemLegend ),
                                                        	new LinkPersistInfo( this.BarButtonItemExport, true ),
                                                        	new LinkPersistInfo( this.BarButtonItemCopyImage ),
                                                        	new LinkPersistInfo( this.m_barButtonItemSetBaseline, true ),
                                                        	new LinkPersistInfo( this.m_barButtonItemSetSlowRoll )
                                                        } );
			this.m_popupMenu.Manager = this.m_barManager;
			this.m_popupMenu.Name = "m_popupMenu";
			// 
			// m_popupMenuToolbar
			// 
			this.m_popupMenuToolbar.LinksPersistInfo.AddRange( new LinkPersistInfo[]
                                                               {
                                                               	new LinkPersistInfo( this.BarButtonItemClearCurves ),
                                                               	new LinkPersistInfo( this.BarButtonItemProperties ),
                                                               	new LinkPersistInfo( this.BarButtonItemLegend ),
                                                               	new LinkPersistInfo( this.BarSubItemZoom ),
                                                               	new LinkPersistInfo( this.BarButtonItemSynchronizeZoom ),
                                                               	new LinkPersistInfo( this.BarButtonItemCancelZoom ),
                                                               	new LinkPersistInfo( this.BarButtonItemPanning ),
                                                               	new LinkPersistInfo( this.BarButtonItemSingleDataCursor, true ),
                                                               	new LinkPersistInfo( this.BarButtonItemDualDataCursor ),
                                                               	new LinkPersistInfo( this.BarButtonItemSynchronizeCursor )
                                                               } );
			this.m_popupMenuToolbar.Manager = this.m_barManager;
			this.m_popupMenuToolbar.Name = "m_popupMenuToolbar";
			// 
			// TrendPlot
			// 
			this.ActionBar = this.m_actionBar;
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add( this.barDockControl3 );
			this.Controls.Add( this.barDockControl4 );
			this.Controls.Add( this.barDockControl2 );
			this.Controls.Add( this.barDockControl1 );
			this.Name = "TrendPlot";
			this.Controls.SetChildIndex( this.barDockControl1, 0 );
			this.Controls.SetChildIndex( this.barDockControl2, 0 );
			this.Controls.SetChildIndex( this.barDockControl4, 0 );
			this.Controls.SetChildIndex( this.barDockControl3, 0 );
			( (ISupportInitialize)( this.m_barManager ) ).EndInit();
			( (ISupportInitialize)( this.m_popupMenu ) ).EndInit();
			( (ISupportInitialize)( this.m_popupMenuToolbar ) ).EndInit();
			this.ResumeLayout( false );
		}

		#endregion
	}
}
