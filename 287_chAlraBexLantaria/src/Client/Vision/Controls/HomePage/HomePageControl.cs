/*
 * Fills the home page's recent-server table, recent-project table and help-video panel from the
 * lists given to Initialize, and turns clicks on their labels into the three public events. Each
 * Init method first unhooks and forgets the clickable labels it built last time, then rebuilds its
 * section. The server and project tables are trimmed back to their header row and refilled with up
 * to five newest entries, and a most-recent link points at the newest one. Every clickable label
 * carries its entry in Tag, which the shared handlers read back and pass to the matching event.
 * Initialize can be called again to refresh, and m_isInitialized keeps the designer's most-recent
 * links from being subscribed twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client;

namespace ch.AlraBex.Lantaria.Client.Vision.Controls.HomePage
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    /// <summary>
    /// Displays the Home page intended to connect to servers and display software help video.
    /// </summary>
    public partial class HomePageControl : UserControl
    {
        /// <summary>
        /// Occurs when a connection to a data source is asked.
        /// </summary>
        public event Action<DataSourceEntry> ConnectToDataSourceAsked;

        /// <summary>
        /// Occurs when existing project is asked to be opend.
        /// </summary>
        public event Action<FileEntry> OpenProjectAsked;

        /// <summary>
        /// Occurs when Help action is triggered.
        /// </summary>
        public event Action<HelpAction> OnHelpActionAsked;

        /// <summary>
        /// Row caps for the two recent lists; the newest entry counts toward the cap and also feeds
        /// the most-recent link.
        /// </summary>
        private const int MAX_CONNECTED_SERVER_LIST = 5;
        private const int MAX_OPEN_PROJECTS_LIST = 5;
        /// <summary>
        /// Pixel widths, not character counts, for GetTextWithMaxSize; each is below the fixed
        /// width of its column in the designer layout (450, 300 and 250 px), so shortened text fits
        /// its cell. MAX_CHARS_POSTFIX is counted in the width.
        /// </summary>
        private const int MAX_SIZE_FOR_PROJECT_LOCATION = 440;
        private const int MAX_SIZE_FOR_PROJECT_NAME = 280;
        private const int MAX_SIZE_FOR_SERVER_LOCATION = 240;
        private const string MAX_CHARS_POSTFIX = "...";

        /// <summary>
        /// Only labels that got a Click handler are kept, so the next rebuild can unsubscribe them;
        /// plain text labels have no handler and are not tracked.
        /// </summary>
        private readonly List<DevExpress.XtraEditors.LabelControl> m_lastProjectControls = new List<DevExpress.XtraEditors.LabelControl>();
        private readonly List<DevExpress.XtraEditors.LabelControl> m_lastRemoteServerControls = new List<DevExpress.XtraEditors.LabelControl>();
        private readonly List<DevExpress.XtraEditors.LabelControl> m_lastHelpVideos = new List<DevExpress.XtraEditors.LabelControl>();

        /// <summary>
        /// Becomes true only at the end of the first Initialize and is read and written under
        /// lock(this).
        /// </summary>
        private bool m_isInitialized;

        #region Constructors

        /// <summary>
        /// Instantiate a <see cref="HomePageControl"/>.
        /// </summary>
        public HomePageControl()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates m_panelMain.
            m_panelMain.SetBackground(Resources.cymedor_logo, 30, 10);
        }

        #endregion Constructors

        /// <summary>
        /// Initialize the screen.
        /// </summary>
        public void Initialize(IEnumerable<DataSourceEntry> servers, IEnumerable<FileEntry> projects, IEnumerable<HelpAction> helpVideos)
        {
            // Layout stays suspended across all three rebuilds, so the added rows and labels cost
            // one layout pass at ResumeLayout(true) rather than one per control.
            this.SuspendLayout();
            this.InitConnectedServers(servers);
            this.InitOpenProjects(projects);
            this.InitHelpActions(helpVideos);
            this.ResumeLayout(true);

            // The flag is set after the Init methods run, so on the first call they still see
            // false and attach the most-recent Click handlers.
            lock (this)
            { m_isInitialized = true; }
        }

        #region Private methods

        private void InitConnectedServers(IEnumerable<DataSourceEntry> servers)
        {
            // ToList copies the list because the loop removes from it; each tracked name label
            // loses its handler before being forgotten.
            foreach (DevExpress.XtraEditors.LabelControl control in m_lastRemoteServerControls.ToList())
            {
                control.Click -= this.OnConnectToServerSelected;
                m_lastRemoteServerControls.Remove(control);
            }

            TableLayoutPanel tableLayoutPanelRecentServers = m_tableLayoutPanelRecentServers;
            tableLayoutPanelRecentServers.Visible = false;
            tableLayoutPanelRecentServers.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            // Row 0 holds the designer's column headers; RowCount is read once, and RemoveRow(1)
            // is called once for each row after it.
            int rowCount = this.m_tableLayoutPanelRecentServers.RowCount;
            for (int index = 1; index < rowCount; index++)
            {
                this.m_tableLayoutPanelRecentServers.RemoveRow(1);
            }

            // Keeps valid, distinct entries, newest LastUsed first, at most five, and ToList fixes
            // the result. Example: seven valid servers give the five newest, and the first of them
            // also feeds the most-recent link below.
            var recentServers = servers.Where(s => s.DataInterfaceIdentifier.IsValid()).Distinct().OrderByDescending(s => s.LastUsed).Take(MAX_CONNECTED_SERVER_LIST).ToList();
            // The table is shown only with two or more servers; with exactly one only the
            // most-recent link appears, and with none both are hidden.
            if (recentServers.Count() > 1)
            {
                foreach (var server in recentServers.Where(s => s.DataInterfaceIdentifier != null))
                {
                    // RowCount++ yields the old count as the new row's index: with only the header
                    // row, RowCount 1 gives index 1 and becomes 2. GrowStyle.AddRows set above
                    // lets the table take cells past its designer rows.
                    int rowIndex = tableLayoutPanelRecentServers.RowCount++;
                    tableLayoutPanelRecentServers.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                    // Only the name cell is clickable; its Tag holds the server for
                    // OnConnectToServerSelected, and it is tracked so the next refresh can unhook
                    // it.
                    m_lastRemoteServerControls.Add(this.AddClickableLabel(tableLayoutPanelRecentServers, server.Name, rowIndex, 0, server.DataInterfaceIdentifier.Icon, this.OnConnectToServerSelected, server));
                    this.AddNormalLabel(tableLayoutPanelRecentServers, server.Type, rowIndex, 1);
                    // Measured in the same 8.25 pt Tahoma the cell labels use; the full location
                    // is always set as the tooltip, shortened or not.
                    string location = this.GetTextWithMaxSize(server.Location, MAX_SIZE_FOR_SERVER_LOCATION, MAX_CHARS_POSTFIX, new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular));
                    this.AddNormalLabel(tableLayoutPanelRecentServers, location, rowIndex, 2, server.Location);
                    this.AddNormalLabel(tableLayoutPanelRecentServers, $"{server.LastUsed}", rowIndex, 3);
                }

                tableLayoutPanelRecentServers.Visible = true;
            }
            else
            {
                tableLayoutPanelRecentServers.Visible = false;
            }

            // Null when no valid server remains after filtering.
            var lastConnectedServer = recentServers.FirstOrDefault();

            if (lastConnectedServer != null)
            {
                this.m_labelControlConnectMostRecent.Text = string.Format(Resources.HomePage_LastConnectedServer, lastConnectedServer.Name, lastConnectedServer.Type);
                this.m_labelControlConnectMostRecent.Tag = lastConnectedServer;
                this.m_labelControlConnectMostRecent.Visible = true;
            }
            else
            {
                this.m_labelControlConnectMostRecent.Visible = false;
            }

            lock (this)
            {
                // The designer label persists across refreshes and only gets new Text and Tag, so
                // its handler is added once.
                if (!m_isInitialized)
                {
                    this.m_labelControlConnectMostRecent.Click += this.OnConnectToServerSelected;
                }
            }
        }

        private void InitOpenProjects(IEnumerable<FileEntry> projects)
        {
            foreach (DevExpress.XtraEditors.LabelControl control in m_lastProjectControls.ToList())
            {
                control.Click -= this.OnOpenProject;
                m_lastProjectControls.Remove(control);
            }

            TableLayoutPanel tableLayoutPanelRecentProjects = m_tableLayoutPanelRecentProjects;
            tableLayoutPanelRecentProjects.Visible = false;
            tableLayoutPanelRecentProjects.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            int rowCount = tableLayoutPanelRecentProjects.RowCount;
            for (int index = 1; index < rowCount; index++)
            {
                tableLayoutPanelRecentProjects.RemoveRow(1);
            }

            // Unlike the server list this stays a deferred query with no validity filter, so
            // Count, the loop and FirstOrDefault each evaluate Distinct, the sort and Take over
            // projects again.
            var recentProjects = projects.Distinct().OrderByDescending(s => s.LastUsed).Take(MAX_OPEN_PROJECTS_LIST);
            if (recentProjects.Count() > 1)
            {
                foreach (var project in recentProjects)
                {
                    int rowIndex = tableLayoutPanelRecentProjects.RowCount++;
                    tableLayoutPanelRecentProjects.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                    string name = this.GetTextWithMaxSize(project.Name, MAX_SIZE_FOR_PROJECT_NAME, MAX_CHARS_POSTFIX, new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular));
                    // The tooltip is set only when the name was shortened, that is when the
                    // returned text differs from project.Name.
                    m_lastProjectControls.Add(this.AddClickableLabel(tableLayoutPanelRecentProjects, name, rowIndex, 0, Resources.LantariaVision, this.OnOpenProject, project, name != project.Name ? project.Name : null));
                    string directory = this.GetTextWithMaxSize(project.FileDirectory, MAX_SIZE_FOR_PROJECT_LOCATION, MAX_CHARS_POSTFIX, new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular));
                    this.AddNormalLabel(tableLayoutPanelRecentProjects, directory, rowIndex, 1, project.FileDirectory);
                    this.AddNormalLabel(tableLayoutPanelRecentProjects, $"{project.LastUsed}", rowIndex, 2);
                }

                tableLayoutPanelRecentProjects.Visible = true;
            }
            else
            {
                tableLayoutPanelRecentProjects.Visible = false;
            }

            var lastProject = recentProjects.FirstOrDefault();

            if (lastProject != null)
            {
                this.m_labelControlOpenMostRecent.Text = string.Format(Resources.HomePage_LastOpenedProject, lastProject.Name);
                this.m_labelControlOpenMostRecent.Tag = lastProject;
                this.m_labelControlOpenMostRecent.Visible = true;
            }
            else
            {
                this.m_labelControlOpenMostRecent.Visible = false;
            }

            lock (this)
            {
                if (!m_isInitialized)
                {
                    this.m_labelControlOpenMostRecent.Click += this.OnOpenProject;
                }
            }
        }

        /// <summary>
        /// Returns the text unchanged if its measured width fits; otherwise drops one trailing
        /// character at a time until text plus postfix fits, then appends the postfix. Example: a
        /// directory measuring wider than 440 px loses characters until, with "..." added, it
        /// measures at most 440. Despite the parameter names it serves every column.
        /// </summary>
        private string GetTextWithMaxSize(string fileDirectory, int maxSizeForProjectLocation, string maxCharsPostfix, System.Drawing.Font font)
        {
            string value = fileDirectory;
            System.Drawing.Size textSize = TextRenderer.MeasureText(value, font);

            if (textSize.Width > maxSizeForProjectLocation)
            {
                while (TextRenderer.MeasureText(value + maxCharsPostfix, font).Width > maxSizeForProjectLocation)
                {
                    value = value.Substring(0, value.Length - 1);
                }

                value = value + maxCharsPostfix;
            }

            return value;
        }

        private void InitHelpActions(IEnumerable<HelpAction> helpActions)
        {
            foreach (DevExpress.XtraEditors.LabelControl control in m_lastHelpVideos.ToList())
            {
                control.Click -= this.OnHelpAction;
                m_lastHelpVideos.Remove(control);
            }

            FlowLayoutPanel flowLayoutPanelRecentProjects = m_flowLayoutPanelVideoHelp;
            flowLayoutPanelRecentProjects.Visible = false;
            flowLayoutPanelRecentProjects.AutoScroll = false;
            // Removes the previous build's labels from the panel; their handlers were detached
            // above.
            flowLayoutPanelRecentProjects.Controls.Clear();

            foreach (HelpAction action in helpActions)
            {
                // Every action is added in the order given, with no count limit or sort; an action
                // without an Image gets the shared help icon.
                DevExpress.XtraEditors.LabelControl label = this.AddFlowElement(flowLayoutPanelRecentProjects, action.Name, this.OnHelpAction, action, action.Image == null ? Resources.help : action.Image);
                m_lastHelpVideos.Add(label);
            }

            flowLayoutPanelRecentProjects.Visible = true;
        }

        /// <summary>
        /// Builds a hand-cursor label with an icon, hooks the handler, stores tag for that handler
        /// to read back and places it in the given cell; it is returned so the caller can track and
        /// later unsubscribe it.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl AddClickableLabel(TableLayoutPanel tableLayoutPanelRecentServers, string name, int rowIndex, int columnIndex, 
                                                                      Image image, EventHandler handler, object tag, string tooltip = null)
        {
            var label = new DevExpress.XtraEditors.LabelControl
            {
                Dock = DockStyle.Fill,
                Cursor = Cursors.Hand,
                ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter,
                AutoSize = true,
                Text = name,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(0)
            };
            label.Click += handler;
            label.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
            label.Appearance.ForeColor = Color.White;
            label.Appearance.Image = image;
            label.Tag = tag;
            if (tooltip != null)
            {
                label.ToolTip = tooltip;
            }
            tableLayoutPanelRecentServers.Controls.Add(label, columnIndex, rowIndex);

            return label;
        }

        /// <summary>
        /// Non-clickable, word-wrapped cell text; not returned because nothing needs to unhook it.
        /// </summary>
        private void AddNormalLabel(TableLayoutPanel layout, string text, int rowIndex, int columnIndex, string tooltip = null)
        {
            var label = new DevExpress.XtraEditors.LabelControl
            {
                Dock = DockStyle.Fill,
                ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter,
                AutoSize = true,
                Text = text,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(3)
            };
            if (tooltip != null)
            {
                label.ToolTip = tooltip;
            }
            label.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
            label.Appearance.ForeColor = Color.White;
            label.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            layout.Controls.Add(label, columnIndex, rowIndex);
        }

        /// <summary>
        /// Help entries are added in flow order; the right and bottom margins of 40 and 20 px space
        /// them apart.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl AddFlowElement(FlowLayoutPanel layout, string name, EventHandler handler, object tag, Image image)
        {
            var label = new DevExpress.XtraEditors.LabelControl
            {
                Dock = DockStyle.Fill,
                Cursor = Cursors.Hand,
                ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter,
                AutoSize = true,
                Text = name,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(0, 3, 40, 20)
            };
            label.Click += handler;
            label.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            label.Appearance.ForeColor = Color.White;
            label.Appearance.Image = image;
            label.Tag = tag;

            layout.Controls.Add(label);

            return label;
        }

        /// <summary>
        /// Shared by the dynamic name labels, the most-recent link and the designer's generic
        /// connect link. That last one never gets a Tag, so clicking it raises the event with null,
        /// as does any sender whose Tag is not a DataSourceEntry. Nothing is raised when there are
        /// no subscribers.
        /// </summary>
        private void OnConnectToServerSelected(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control != null)
            {
                var dataSource = control.Tag as DataSourceEntry;
                this.ConnectToDataSourceAsked?.Invoke(dataSource);
            }
        }

        /// <summary>
        /// Reads the HelpAction that AddFlowElement stored in Tag.
        /// </summary>
        private void OnHelpAction(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control != null)
            {
                var action = control.Tag as HelpAction;
                this.OnHelpActionAsked?.Invoke(action);
            }
        }

        /// <summary>
        /// Also wired by the designer to the generic open link, whose Tag is null, so subscribers
        /// receive null for that click.
        /// </summary>
        private void OnOpenProject(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control != null)
            {
                var file = control.Tag as FileEntry;
                this.OpenProjectAsked?.Invoke(file);
            }
        }

        #endregion Private methods
    }
}
