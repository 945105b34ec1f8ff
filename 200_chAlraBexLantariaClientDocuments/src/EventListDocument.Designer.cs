namespace ch.AlraBex.Lantaria.Client.Documents.EventList
{
    partial class EventListDocument
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_eventsBar = new ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventListBar();
            this.m_loadBar = new ch.AlraBex.Lantaria.Client.Filters.Toolbars.LoadItemsBar();
            this.m_countBar = new ch.AlraBex.Lantaria.Client.Filters.Toolbars.CountItemsBar();
            this.m_exportEventsToolbar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.m_barSubItemExport = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemExportToCsv = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportToXls = new DevExpress.XtraBars.BarButtonItem();
            this.m_eventList = new ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.BoundEventListControl();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.AllowCustomization = false;
            this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_eventsBar,
            this.m_loadBar,
            this.m_countBar,
            this.m_exportEventsToolbar});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.m_barSubItemExport,
            this.barButtonItemExportToCsv,
            this.barButtonItemExportToXls});
            this.m_barManager.MaxItemId = 12;
            // 
            // m_eventsBar
            // 
            this.m_eventsBar.AcknowledgeEventEnabled = true;
            this.m_eventsBar.AcknowledgmentUserNames = new string[0];
            this.m_eventsBar.BarName = "EventsToolbars";
            this.m_eventsBar.CurrentAcknowledgmentUserName = null;
            this.m_eventsBar.DeleteEventEnabled = false;
            this.m_eventsBar.DisplayPopup = false;
            this.m_eventsBar.DockCol = 2;
            this.m_eventsBar.DockRow = 0;
            this.m_eventsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_eventsBar.IsConnected = false;
            this.m_eventsBar.NewUserEventEnabled = true;
            this.m_eventsBar.NextEventEnabled = false;
            this.m_eventsBar.OptionsBar.DisableClose = true;
            this.m_eventsBar.OptionsBar.MultiLine = true;
            this.m_eventsBar.PreviousEventEnabled = false;
            this.m_eventsBar.ShowFilterEnabled = true;
            this.m_eventsBar.Text = "Events";
            this.m_eventsBar.NewUserEventClick += new System.EventHandler(this.OnGenerateNewEventClicked);
            this.m_eventsBar.DeleteClick += new System.EventHandler(this.OnDeleteEventClick);
            this.m_eventsBar.ShowFilterClick += new System.EventHandler(this.OnEventFilterClick);
            this.m_eventsBar.PopupEventClick += new System.EventHandler(this.OnEventsBarPopupEventClick);
            this.m_eventsBar.AcknowledgedClick += new System.EventHandler(this.OnEventAcknowledgedClick);
            this.m_eventsBar.CurrentAcknowledgmentUserNameChanged += new System.EventHandler(this.OnCurrentAcknowledgmentUserNameChanged);
            // 
            // m_loadBar
            // 
            this.m_loadBar.AutorunEnabled = false;
            this.m_loadBar.BarName = "Query Events";
            this.m_loadBar.DockCol = 0;
            this.m_loadBar.DockRow = 0;
            this.m_loadBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_loadBar.Enabled = false;
            this.m_loadBar.IsConnected = false;
            this.m_loadBar.IsLoadingItems = false;
            this.m_loadBar.LoadCaption = "Query Events";
            this.m_loadBar.OptionsBar.DisableClose = true;
            this.m_loadBar.Text = "Query Events";
            this.m_loadBar.LoadClicked += new System.EventHandler(this.OnLoadEventClicked);
            this.m_loadBar.StopClicked += new System.EventHandler(this.OnStopLoadingClicked);
            // 
            // m_countBar
            // 
            this.m_countBar.BarName = "Count Toolbars";
            this.m_countBar.CountCaption = "Count";
            this.m_countBar.DockCol = 1;
            this.m_countBar.DockRow = 0;
            this.m_countBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_countBar.Enabled = false;
            this.m_countBar.IsConnected = false;
            this.m_countBar.IsLoadingItems = false;
            this.m_countBar.ItemsCount = 0;
            this.m_countBar.OptionsBar.DisableClose = true;
            this.m_countBar.Text = "Count Events";
            this.m_countBar.CountClick += new System.EventHandler(this.OnItemsCountClicked);
            // 
            // m_exportEventsToolbar
            // 
            this.m_exportEventsToolbar.BarName = "Tools";
            this.m_exportEventsToolbar.DockCol = 3;
            this.m_exportEventsToolbar.DockRow = 0;
            this.m_exportEventsToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_exportEventsToolbar.OptionsBar.DisableClose = true;
            this.m_exportEventsToolbar.Text = "Tools";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1253, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 418);
            this.barDockControlBottom.Size = new System.Drawing.Size(1253, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 389);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1253, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 389);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // m_barSubItemExport
            // 
            this.m_barSubItemExport.Id = 9;
            this.m_barSubItemExport.Name = "m_barSubItemExport";
            // 
            // barButtonItemExportToCsv
            // 
            this.barButtonItemExportToCsv.Id = 10;
            this.barButtonItemExportToCsv.Name = "barButtonItemExportToCsv";
            // 
            // barButtonItemExportToXls
            // 
            this.barButtonItemExportToXls.Id = 11;
            this.barButtonItemExportToXls.Name = "barButtonItemExportToXls";
            // 
            // m_eventList
            // 
            this.m_eventList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_eventList.IsSmartScrollEnabled = true;
            this.m_eventList.Location = new System.Drawing.Point(0, 29);
            this.m_eventList.Name = "m_eventList";
            this.m_eventList.SelectedItems = new ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventItem[0];
            this.m_eventList.Size = new System.Drawing.Size(1253, 389);
            this.m_eventList.TabIndex = 5;
            this.m_eventList.SelectedEventItemsChanged += new System.EventHandler(this.OnListSelectionChanged);
            this.m_eventList.EventItemDoubleClick += new System.EventHandler(this.OnListItemDoubleClicked);
            this.m_eventList.EventItemsChanged += new System.EventHandler(this.OnListItemsChanged);
            this.m_eventList.AcknowledgedClick += new System.EventHandler(this.OnListAcknowledgedClick);
            this.m_eventList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListKeyUp);
            // 
            // EventListDocument
            // 
            this.Controls.Add(this.m_eventList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EventListDocument";
            this.Size = new System.Drawing.Size(1253, 418);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.BoundEventListControl m_eventList;
        private ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventListBar m_eventsBar;
        private ch.AlraBex.Lantaria.Client.Filters.Toolbars.LoadItemsBar m_loadBar;
        private DevExpress.XtraBars.Bar m_exportEventsToolbar;
        private ch.AlraBex.Lantaria.Client.Filters.Toolbars.CountItemsBar m_countBar;
        private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem m_barSubItemExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportToCsv;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportToXls;
    }
}
