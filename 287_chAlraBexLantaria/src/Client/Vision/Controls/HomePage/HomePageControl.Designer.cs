namespace ch.AlraBex.Lantaria.Client.Vision.Controls.HomePage
{
    partial class HomePageControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_panelMain = new System.Windows.Forms.PanelExtension();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlTitleImage = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLogoHeader = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelConnect = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelControlConnectTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlConnectMostRecent = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelRecentServers = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlConnectName = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlConnectLastConnected = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlConnectLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlConnectCategory = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlConnectAny = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelOpen = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlOpenTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlOpenMostRecent = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlOpenAny = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelRecentProjects = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlProjectName = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLastSaved = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelHelp = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlHelpTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_flowLayoutPanelVideoHelp = new System.Windows.Forms.FlowLayoutPanel();
            this.m_panelMain.SuspendLayout();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelHeader.SuspendLayout();
            this.m_tableLayoutPanelConnect.SuspendLayout();
            this.m_tableLayoutPanelRecentServers.SuspendLayout();
            this.m_tableLayoutPanelOpen.SuspendLayout();
            this.m_tableLayoutPanelRecentProjects.SuspendLayout();
            this.m_tableLayoutPanelHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelMain
            // 
            this.m_panelMain.AutoScroll = true;
            this.m_panelMain.AutoScrollMinSize = new System.Drawing.Size(900, 700);
            this.m_panelMain.AutoSize = true;
            this.m_panelMain.BackColor = System.Drawing.Color.Transparent;
            this.m_panelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelMain.Controls.Add(this.m_tableLayoutPanelMain);
            this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelMain.Location = new System.Drawing.Point(0, 0);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new System.Drawing.Size(940, 546);
            this.m_panelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelHeader, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelConnect, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelOpen, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelHelp, 0, 3);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 4;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(923, 700);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelHeader
            // 
            this.m_tableLayoutPanelHeader.AutoSize = true;
            this.m_tableLayoutPanelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.m_tableLayoutPanelHeader.ColumnCount = 3;
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_LabelControlTitle, 1, 0);
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_labelControlTitleImage, 0, 0);
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_labelControlLogoHeader, 2, 0);
            this.m_tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeader.Name = "m_tableLayoutPanelHeader";
            this.m_tableLayoutPanelHeader.RowCount = 1;
            this.m_tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelHeader.Size = new System.Drawing.Size(923, 74);
            this.m_tableLayoutPanelHeader.TabIndex = 0;
            // 
            // m_LabelControlTitle
            // 
            this.m_LabelControlTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_LabelControlTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelControlTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(223)))), ((int)(((byte)(228)))));
            this.m_LabelControlTitle.Location = new System.Drawing.Point(68, 20);
            this.m_LabelControlTitle.Name = "m_LabelControlTitle";
            this.m_LabelControlTitle.Size = new System.Drawing.Size(395, 33);
            this.m_LabelControlTitle.TabIndex = 1;
            this.m_LabelControlTitle.Text = "Welcome";
            // 
            // m_labelControlTitleImage
            // 
            this.m_labelControlTitleImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlTitleImage.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Vision.Properties.Resources.directions;
            this.m_labelControlTitleImage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlTitleImage.Location = new System.Drawing.Point(10, 10);
            this.m_labelControlTitleImage.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.m_labelControlTitleImage.Name = "m_labelControlTitleImage";
            this.m_labelControlTitleImage.Size = new System.Drawing.Size(55, 54);
            this.m_labelControlTitleImage.TabIndex = 2;
            // 
            // m_labelControlLogoHeader
            // 
            this.m_labelControlLogoHeader.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_labelControlLogoHeader.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Vision.Properties.Resources.obvidor_logo;
            this.m_labelControlLogoHeader.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.m_labelControlLogoHeader.Location = new System.Drawing.Point(745, 10);
            this.m_labelControlLogoHeader.Margin = new System.Windows.Forms.Padding(0, 10, 50, 10);
            this.m_labelControlLogoHeader.Name = "m_labelControlLogoHeader";
            this.m_labelControlLogoHeader.Size = new System.Drawing.Size(128, 54);
            this.m_labelControlLogoHeader.TabIndex = 3;
            // 
            // m_tableLayoutPanelConnect
            // 
            this.m_tableLayoutPanelConnect.AutoSize = true;
            this.m_tableLayoutPanelConnect.ColumnCount = 1;
            this.m_tableLayoutPanelConnect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelConnect.Controls.Add(this.m_LabelControlConnectTitle, 0, 0);
            this.m_tableLayoutPanelConnect.Controls.Add(this.m_labelControlConnectMostRecent, 0, 1);
            this.m_tableLayoutPanelConnect.Controls.Add(this.m_tableLayoutPanelRecentServers, 0, 3);
            this.m_tableLayoutPanelConnect.Controls.Add(this.m_labelControlConnectAny, 0, 2);
            this.m_tableLayoutPanelConnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelConnect.Location = new System.Drawing.Point(10, 99);
            this.m_tableLayoutPanelConnect.Margin = new System.Windows.Forms.Padding(10, 25, 0, 0);
            this.m_tableLayoutPanelConnect.Name = "m_tableLayoutPanelConnect";
            this.m_tableLayoutPanelConnect.RowCount = 5;
            this.m_tableLayoutPanelConnect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelConnect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelConnect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelConnect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelConnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelConnect.Size = new System.Drawing.Size(913, 133);
            this.m_tableLayoutPanelConnect.TabIndex = 1;
            // 
            // m_LabelControlConnectTitle
            // 
            this.m_LabelControlConnectTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelControlConnectTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(223)))), ((int)(((byte)(228)))));
            this.m_LabelControlConnectTitle.Location = new System.Drawing.Point(3, 3);
            this.m_LabelControlConnectTitle.Name = "m_LabelControlConnectTitle";
            this.m_LabelControlConnectTitle.Size = new System.Drawing.Size(486, 29);
            this.m_LabelControlConnectTitle.TabIndex = 0;
            this.m_LabelControlConnectTitle.Text = "Connect to a data source";
            // 
            // m_labelControlConnectMostRecent
            // 
            this.m_labelControlConnectMostRecent.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_labelControlConnectMostRecent.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlConnectMostRecent.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Vision.Properties.Resources.green_arrow;
            this.m_labelControlConnectMostRecent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_labelControlConnectMostRecent.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlConnectMostRecent.Location = new System.Drawing.Point(0, 38);
            this.m_labelControlConnectMostRecent.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlConnectMostRecent.Name = "m_labelControlConnectMostRecent";
            this.m_labelControlConnectMostRecent.Size = new System.Drawing.Size(171, 28);
            this.m_labelControlConnectMostRecent.TabIndex = 3;
            this.m_labelControlConnectMostRecent.Text = "Most recent";
            // 
            // m_tableLayoutPanelRecentServers
            // 
            this.m_tableLayoutPanelRecentServers.AutoSize = true;
            this.m_tableLayoutPanelRecentServers.ColumnCount = 4;
            this.m_tableLayoutPanelRecentServers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.m_tableLayoutPanelRecentServers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.m_tableLayoutPanelRecentServers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.m_tableLayoutPanelRecentServers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.m_tableLayoutPanelRecentServers.Controls.Add(this.m_labelControlConnectName, 0, 0);
            this.m_tableLayoutPanelRecentServers.Controls.Add(this.m_labelControlConnectLastConnected, 3, 0);
            this.m_tableLayoutPanelRecentServers.Controls.Add(this.m_labelControlConnectLocation, 2, 0);
            this.m_tableLayoutPanelRecentServers.Controls.Add(this.m_labelControlConnectCategory, 1, 0);
            this.m_tableLayoutPanelRecentServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelRecentServers.Location = new System.Drawing.Point(0, 113);
            this.m_tableLayoutPanelRecentServers.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.m_tableLayoutPanelRecentServers.Name = "m_tableLayoutPanelRecentServers";
            this.m_tableLayoutPanelRecentServers.RowCount = 1;
            this.m_tableLayoutPanelRecentServers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelRecentServers.Size = new System.Drawing.Size(913, 20);
            this.m_tableLayoutPanelRecentServers.TabIndex = 4;
            // 
            // m_labelControlConnectName
            // 
            this.m_labelControlConnectName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlConnectName.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlConnectName.Location = new System.Drawing.Point(3, 3);
            this.m_labelControlConnectName.Name = "m_labelControlConnectName";
            this.m_labelControlConnectName.Size = new System.Drawing.Size(33, 14);
            this.m_labelControlConnectName.TabIndex = 4;
            this.m_labelControlConnectName.Text = "Name";
            // 
            // m_labelControlConnectLastConnected
            // 
            this.m_labelControlConnectLastConnected.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlConnectLastConnected.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlConnectLastConnected.Location = new System.Drawing.Point(753, 3);
            this.m_labelControlConnectLastConnected.Name = "m_labelControlConnectLastConnected";
            this.m_labelControlConnectLastConnected.Size = new System.Drawing.Size(96, 14);
            this.m_labelControlConnectLastConnected.TabIndex = 3;
            this.m_labelControlConnectLastConnected.Text = "Last connected";
            // 
            // m_labelControlConnectLocation
            // 
            this.m_labelControlConnectLocation.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlConnectLocation.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlConnectLocation.Location = new System.Drawing.Point(503, 3);
            this.m_labelControlConnectLocation.Name = "m_labelControlConnectLocation";
            this.m_labelControlConnectLocation.Size = new System.Drawing.Size(53, 14);
            this.m_labelControlConnectLocation.TabIndex = 2;
            this.m_labelControlConnectLocation.Text = "Location";
            // 
            // m_labelControlConnectCategory
            // 
            this.m_labelControlConnectCategory.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlConnectCategory.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlConnectCategory.Location = new System.Drawing.Point(303, 3);
            this.m_labelControlConnectCategory.Name = "m_labelControlConnectCategory";
            this.m_labelControlConnectCategory.Size = new System.Drawing.Size(56, 14);
            this.m_labelControlConnectCategory.TabIndex = 1;
            this.m_labelControlConnectCategory.Text = "Category";
            // 
            // m_labelControlConnectAny
            // 
            this.m_labelControlConnectAny.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_labelControlConnectAny.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlConnectAny.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Vision.Properties.Resources.green_arrow;
            this.m_labelControlConnectAny.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_labelControlConnectAny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlConnectAny.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlConnectAny.Location = new System.Drawing.Point(0, 72);
            this.m_labelControlConnectAny.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlConnectAny.Name = "m_labelControlConnectAny";
            this.m_labelControlConnectAny.Size = new System.Drawing.Size(258, 28);
            this.m_labelControlConnectAny.TabIndex = 5;
            this.m_labelControlConnectAny.Text = "Connect to a data source";
            this.m_labelControlConnectAny.Click += new System.EventHandler(this.OnConnectToServerSelected);
            // 
            // m_tableLayoutPanelOpen
            // 
            this.m_tableLayoutPanelOpen.AutoSize = true;
            this.m_tableLayoutPanelOpen.ColumnCount = 1;
            this.m_tableLayoutPanelOpen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelOpen.Controls.Add(this.m_labelControlOpenTitle, 0, 0);
            this.m_tableLayoutPanelOpen.Controls.Add(this.m_labelControlOpenMostRecent, 0, 1);
            this.m_tableLayoutPanelOpen.Controls.Add(this.m_labelControlOpenAny, 0, 2);
            this.m_tableLayoutPanelOpen.Controls.Add(this.m_tableLayoutPanelRecentProjects, 0, 3);
            this.m_tableLayoutPanelOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelOpen.Location = new System.Drawing.Point(10, 264);
            this.m_tableLayoutPanelOpen.Margin = new System.Windows.Forms.Padding(10, 32, 0, 0);
            this.m_tableLayoutPanelOpen.Name = "m_tableLayoutPanelOpen";
            this.m_tableLayoutPanelOpen.RowCount = 4;
            this.m_tableLayoutPanelOpen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelOpen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelOpen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelOpen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelOpen.Size = new System.Drawing.Size(913, 133);
            this.m_tableLayoutPanelOpen.TabIndex = 2;
            // 
            // m_labelControlOpenTitle
            // 
            this.m_labelControlOpenTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlOpenTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(223)))), ((int)(((byte)(228)))));
            this.m_labelControlOpenTitle.Location = new System.Drawing.Point(3, 3);
            this.m_labelControlOpenTitle.Name = "m_labelControlOpenTitle";
            this.m_labelControlOpenTitle.Size = new System.Drawing.Size(209, 29);
            this.m_labelControlOpenTitle.TabIndex = 1;
            this.m_labelControlOpenTitle.Text = "Open a project";
            // 
            // m_labelControlOpenMostRecent
            // 
            this.m_labelControlOpenMostRecent.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_labelControlOpenMostRecent.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlOpenMostRecent.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Vision.Properties.Resources.green_arrow;
            this.m_labelControlOpenMostRecent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_labelControlOpenMostRecent.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlOpenMostRecent.Location = new System.Drawing.Point(0, 38);
            this.m_labelControlOpenMostRecent.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlOpenMostRecent.Name = "m_labelControlOpenMostRecent";
            this.m_labelControlOpenMostRecent.Size = new System.Drawing.Size(171, 28);
            this.m_labelControlOpenMostRecent.TabIndex = 4;
            this.m_labelControlOpenMostRecent.Text = "Most recent";
            // 
            // m_labelControlOpenAny
            // 
            this.m_labelControlOpenAny.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_labelControlOpenAny.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlOpenAny.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Vision.Properties.Resources.green_arrow;
            this.m_labelControlOpenAny.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_labelControlOpenAny.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlOpenAny.Location = new System.Drawing.Point(0, 72);
            this.m_labelControlOpenAny.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlOpenAny.Name = "m_labelControlOpenAny";
            this.m_labelControlOpenAny.Size = new System.Drawing.Size(112, 28);
            this.m_labelControlOpenAny.TabIndex = 5;
            this.m_labelControlOpenAny.Text = "Open a project...";
            this.m_labelControlOpenAny.Click += new System.EventHandler(this.OnOpenProject);
            // 
            // m_tableLayoutPanelRecentProjects
            // 
            this.m_tableLayoutPanelRecentProjects.AutoSize = true;
            this.m_tableLayoutPanelRecentProjects.ColumnCount = 3;
            this.m_tableLayoutPanelRecentProjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.m_tableLayoutPanelRecentProjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.m_tableLayoutPanelRecentProjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.m_tableLayoutPanelRecentProjects.Controls.Add(this.m_labelControlProjectName, 0, 0);
            this.m_tableLayoutPanelRecentProjects.Controls.Add(this.m_labelControlLocation, 1, 0);
            this.m_tableLayoutPanelRecentProjects.Controls.Add(this.m_labelControlLastSaved, 2, 0);
            this.m_tableLayoutPanelRecentProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelRecentProjects.Location = new System.Drawing.Point(0, 113);
            this.m_tableLayoutPanelRecentProjects.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.m_tableLayoutPanelRecentProjects.Name = "m_tableLayoutPanelRecentProjects";
            this.m_tableLayoutPanelRecentProjects.RowCount = 1;
            this.m_tableLayoutPanelRecentProjects.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelRecentProjects.Size = new System.Drawing.Size(913, 20);
            this.m_tableLayoutPanelRecentProjects.TabIndex = 6;
            // 
            // m_labelControlProjectName
            // 
            this.m_labelControlProjectName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlProjectName.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlProjectName.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_labelControlProjectName.Location = new System.Drawing.Point(3, 3);
            this.m_labelControlProjectName.Name = "m_labelControlProjectName";
            this.m_labelControlProjectName.Size = new System.Drawing.Size(128, 14);
            this.m_labelControlProjectName.TabIndex = 5;
            this.m_labelControlProjectName.Text = "Project name";
            // 
            // m_labelControlLocation
            // 
            this.m_labelControlLocation.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlLocation.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlLocation.Location = new System.Drawing.Point(303, 3);
            this.m_labelControlLocation.Name = "m_labelControlLocation";
            this.m_labelControlLocation.Size = new System.Drawing.Size(53, 14);
            this.m_labelControlLocation.TabIndex = 6;
            this.m_labelControlLocation.Text = "Location";
            // 
            // m_labelControlLastSaved
            // 
            this.m_labelControlLastSaved.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlLastSaved.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlLastSaved.Location = new System.Drawing.Point(753, 3);
            this.m_labelControlLastSaved.Name = "m_labelControlLastSaved";
            this.m_labelControlLastSaved.Size = new System.Drawing.Size(67, 14);
            this.m_labelControlLastSaved.TabIndex = 7;
            this.m_labelControlLastSaved.Text = "Last saved";
            // 
            // m_tableLayoutPanelHelp
            // 
            this.m_tableLayoutPanelHelp.AutoSize = true;
            this.m_tableLayoutPanelHelp.ColumnCount = 1;
            this.m_tableLayoutPanelHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelHelp.Controls.Add(this.m_labelControlHelpTitle, 0, 0);
            this.m_tableLayoutPanelHelp.Controls.Add(this.m_flowLayoutPanelVideoHelp, 0, 1);
            this.m_tableLayoutPanelHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHelp.Location = new System.Drawing.Point(10, 429);
            this.m_tableLayoutPanelHelp.Margin = new System.Windows.Forms.Padding(10, 32, 0, 0);
            this.m_tableLayoutPanelHelp.Name = "m_tableLayoutPanelHelp";
            this.m_tableLayoutPanelHelp.RowCount = 2;
            this.m_tableLayoutPanelHelp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelHelp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelHelp.Size = new System.Drawing.Size(913, 271);
            this.m_tableLayoutPanelHelp.TabIndex = 3;
            // 
            // m_labelControlHelpTitle
            // 
            this.m_labelControlHelpTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlHelpTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(223)))), ((int)(((byte)(228)))));
            this.m_labelControlHelpTitle.Location = new System.Drawing.Point(3, 3);
            this.m_labelControlHelpTitle.Name = "m_labelControlHelpTitle";
            this.m_labelControlHelpTitle.Size = new System.Drawing.Size(206, 29);
            this.m_labelControlHelpTitle.TabIndex = 2;
            this.m_labelControlHelpTitle.Text = "Help videos";
            // 
            // m_flowLayoutPanelVideoHelp
            // 
            this.m_flowLayoutPanelVideoHelp.AutoSize = true;
            this.m_flowLayoutPanelVideoHelp.BackColor = System.Drawing.Color.Transparent;
            this.m_flowLayoutPanelVideoHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_flowLayoutPanelVideoHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanelVideoHelp.Location = new System.Drawing.Point(0, 35);
            this.m_flowLayoutPanelVideoHelp.Margin = new System.Windows.Forms.Padding(0);
            this.m_flowLayoutPanelVideoHelp.Name = "m_flowLayoutPanelVideoHelp";
            this.m_flowLayoutPanelVideoHelp.Size = new System.Drawing.Size(913, 236);
            this.m_flowLayoutPanelVideoHelp.TabIndex = 3;
            // 
            // HomePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Controls.Add(this.m_panelMain);
            this.Name = "HomePageControl";
            this.Size = new System.Drawing.Size(940, 546);
            this.m_panelMain.ResumeLayout(false);
            this.m_panelMain.PerformLayout();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.m_tableLayoutPanelHeader.ResumeLayout(false);
            this.m_tableLayoutPanelHeader.PerformLayout();
            this.m_tableLayoutPanelConnect.ResumeLayout(false);
            this.m_tableLayoutPanelConnect.PerformLayout();
            this.m_tableLayoutPanelRecentServers.ResumeLayout(false);
            this.m_tableLayoutPanelRecentServers.PerformLayout();
            this.m_tableLayoutPanelOpen.ResumeLayout(false);
            this.m_tableLayoutPanelOpen.PerformLayout();
            this.m_tableLayoutPanelRecentProjects.ResumeLayout(false);
            this.m_tableLayoutPanelRecentProjects.PerformLayout();
            this.m_tableLayoutPanelHelp.ResumeLayout(false);
            this.m_tableLayoutPanelHelp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PanelExtension m_panelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelHeader;
        private DevExpress.XtraEditors.LabelControl m_LabelControlTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlTitleImage;
        private DevExpress.XtraEditors.LabelControl m_labelControlLogoHeader;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelConnect;
        private DevExpress.XtraEditors.LabelControl m_LabelControlConnectTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlConnectMostRecent;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelRecentServers;
        private DevExpress.XtraEditors.LabelControl m_labelControlConnectName;
        private DevExpress.XtraEditors.LabelControl m_labelControlConnectLastConnected;
        private DevExpress.XtraEditors.LabelControl m_labelControlConnectLocation;
        private DevExpress.XtraEditors.LabelControl m_labelControlConnectCategory;
        private DevExpress.XtraEditors.LabelControl m_labelControlConnectAny;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelOpen;
        private DevExpress.XtraEditors.LabelControl m_labelControlOpenTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlOpenMostRecent;
        private DevExpress.XtraEditors.LabelControl m_labelControlOpenAny;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelRecentProjects;
        private DevExpress.XtraEditors.LabelControl m_labelControlProjectName;
        private DevExpress.XtraEditors.LabelControl m_labelControlLocation;
        private DevExpress.XtraEditors.LabelControl m_labelControlLastSaved;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelHelp;
        private DevExpress.XtraEditors.LabelControl m_labelControlHelpTitle;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanelVideoHelp;
    }
}
