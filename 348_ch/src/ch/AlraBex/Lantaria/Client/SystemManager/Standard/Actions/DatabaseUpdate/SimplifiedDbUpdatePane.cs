/*
 * Shows, as one wizard step, the database updates that the update manager reports, and lets the
 * user go on only when at least one is listed. Each activation refills a binding list that feeds a
 * read-only grid, re-evaluates the Next button and writes the entry count into the intro label;
 * deactivation empties the list and the label. The list is the state the pane's methods share:
 * validation, the intro text and the grid all read it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Utility;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DatabaseUpdate
{
    /// <summary>
    /// Database update for multiple instances but without method of progress
    /// </summary>
    internal partial class SimplifiedDbUpdatePane: WizardContentPaneBase
    {
        /// <summary>
        /// Component name and versions
        /// </summary>
        /// <remarks>
        /// The underlying data source
        /// </remarks>
        private readonly BindingList<PackageVersion> m_versionList;

        /// <summary>
        /// Helper for update process
        /// </summary>
        private readonly global::RalvaNex.Gui.DataRepositoriesUpdateManager m_multipleDatabasesUpdateAction;

        /// <summary>
        /// Grid column menu items that are disabled
        /// </summary>
        private readonly DevExpress.XtraGrid.Localization.GridStringId[] m_gridStringIdsToDisable;


        /// <summary>
        /// Replaces the default Next caption with the localized update text for this step.
        /// </summary>
        public override string NextButtonText
        {
            get
            {
                return DbUpdateResources.Update;
            }
        }

        /// <summary>
        /// One grid row. The designer's columns bind by field name to DatabaseFile, ComponentName,
        /// DatabaseVersion and LatestVersion, so renaming these properties leaves the matching
        /// columns empty.
        /// </summary>
        private class PackageVersion
        {
            private readonly PackageIdentifier m_identifier;
            private readonly string m_databaseFile;
            private readonly Version m_databaseVersion;
            private readonly Version m_latestVersion;

            public PackageIdentifier Package
            {
                get { return m_identifier; }
            }

            public String DatabaseFile
            {
                get { return m_databaseFile; }
            }

            public string ComponentName
            {
                get { return m_identifier.Name; }
            }

            public Version DatabaseVersion
            {
                get { return m_databaseVersion; }
            }

            public Version LatestVersion
            {
                get { return m_latestVersion; }
            }

            public PackageVersion(PackageIdentifier identifier, String databaseFile, Version databaseVersion,
                                  Version latestVersion)
            {
                m_identifier = identifier;
                m_databaseFile = databaseFile;
                m_databaseVersion = databaseVersion;
                m_latestVersion = latestVersion;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because m_gridControl exists only after it. Binding
        /// the grid to a BindingList lets later Add and Clear calls show in the grid without
        /// rebinding.
        /// </summary>
        private SimplifiedDbUpdatePane()
        {
            InitializeComponent();

            m_versionList = new BindingList<PackageVersion>();
            m_gridControl.DataSource = m_versionList;

            // These ids name the header menu commands for choosing, customizing, grouping,
            // removing and hiding columns and for the filter editor; disabling them keeps the four
            // columns as laid out.
            m_gridStringIdsToDisable = new[]
            {
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnChooser,
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization,
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnShowGroupedColumns,
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroup,
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnRemoveColumn,
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnHideColumn,
                DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilterEditor
            };
            m_gridView.PopupMenuShowing += OnPopupMenuShowing;
        }

        /// <summary>
        /// The update manager passed here is the only source of rows for the grid.
        /// </summary>
        public SimplifiedDbUpdatePane(global::RalvaNex.Gui.DataRepositoriesUpdateManager multipleDatabasesUpdateAction):this()
        {
            m_multipleDatabasesUpdateAction = multipleDatabasesUpdateAction;
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            using (new MouseMessageFilter(FindForm()))
            {
                // The order matters: the list is filled before UpdateControlState so AllowNext
                // sees the new count, and before the intro text, which formats that count; three
                // descriptors give AllowNext true and 3 in the text.
                PopulateCurrentVersions();

                UpdateControlState(this);

                m_labelControlIntro.Text = string.Format(DbUpdateResources.INTRO_TEXT, m_versionList.Count);
            }
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);

            m_labelControlIntro.Text = string.Empty;

            // The next activation refills the list, so nothing here needs to be kept.
            m_versionList.Clear();
        }

        public override bool OnValidated()
        {
            // An empty list yields false, which keeps Next disabled when there is nothing to
            // update.
            return m_versionList.Count > 0;
        }
            

        protected override void UpdateControlState(object sender)
        {
            AllowNext = OnValidated();
        }


        private void PopulateCurrentVersions()
        {
            // Without this, a second activation would append every descriptor again and double the
            // rows.
            m_versionList.Clear(); // Clear stuff of last database

            m_multipleDatabasesUpdateAction.GetUpdateDescriptors().ForEach(d =>
            {
                    // The repository name fills DatabaseFile, shown under Data Source; FromVersion
                    // and ToVersion fill the current and new version columns.
                    m_versionList.Add(new PackageVersion(d.PackageIdentifier, d.DataRepositoryIdentifier.DataRepositoryName,
                                                         d.FromVersion, d.ToVersion));
            });

            // Column widths are fitted after the rows are added, so they match the values just
            // loaded.
            m_gridView.BestFitColumns();
        }

        private void OnPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Only column header menus are trimmed; other grid menus keep all their items.
            if (e.Menu.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
            {
                DevExpress.XtraGrid.GridUtility.DisableGridMenuColumnItem(e.Menu.Items,
                                                                          m_gridStringIdsToDisable);
            }
        }
    }
}
