/*
 * Edits the alarms of one data entity as tabs: each alarm gets a tab holding an AlarmSetupControl
 * made by AlarmFactoryManager, and an optional add tab offers alarm types the entity does not use
 * yet. BindAlarms stores the entity in _entity, computes _addableTypes and builds the tabs;
 * UnbindAlarms unbinds and removes them and clears both fields. The add and close handlers read
 * that shared state and keep the type list, the entity's alarms and the tabs in step. After each
 * change, UpdateAdditionAndDeletionView decides from the role check and the type list whether the
 * add tab and the close button are shown.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms
{
    public class AlarmsSetupControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// The bound entity, or null before BindAlarms and after UnbindAlarms; while it is null,
        /// OnClosingTab cancels every close.
        /// </summary>
        private IDataEntity _entity;
        /// <summary>
        /// Supported types that have no alarm on the entity yet, kept in SortIndex order; it fills
        /// the add combo and is null while unbound.
        /// </summary>
        private List<ConfigurationNodeType> _addableTypes;

        private IContainer components;
        private NTabControl m_tabControl;
        private NTabPage m_tabAdd;
        private ImageList m_images;
        private TableLayoutPanel m_tableAdd;
        private Label m_lblAdd;
        private NButton m_btnAdd;
        private NComboBox m_cmbAdd;

        #endregion

        #region Public Constructors

        public AlarmsSetupControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Existing tabs are not cleared here, so calling this twice without UnbindAlarms adds a
        /// second set of tabs. An alarm whose type gets no control from the factory gets no tab,
        /// and that failure is ignored.
        /// </summary>
        public void BindAlarms(IDataEntity entity)
        {
            _entity = entity;
            InitializeAddableTypes();

            foreach (var alarm in entity.Alarms.OrderBy(a => a.Type.SortIndex))
            {
                NTabPage page;
                TryCreateAndAddTabPage(alarm, out page);
            }
            if (m_tabControl.TabPages.Count > 0)
            {
                // With no alarm tabs, index 0 is the add tab from InitializeComponent, if it is
                // still present.
                m_tabControl.SelectedIndex = 0;
            }
            UpdateAdditionAndDeletionView(true);
        }

        public void UnbindAlarms(IDataEntity entity)
        {
            // The add tab, if present, may sit anywhere, so each pass takes the first page that is
            // not the add tab; this removes every alarm tab and leaves only the add tab.
            int ctrlSubCount = m_tabControl.TabPages.Contains(m_tabAdd) ? 1 : 0;
            while (m_tabControl.TabPages.Count > ctrlSubCount)
            {
                NTabPage page = m_tabControl.TabPages[0] == m_tabAdd ? m_tabControl.TabPages[1] : m_tabControl.TabPages[0];
                // A page whose first control is not an AlarmSetupControl is removed without an
                // Unbind call.
                if (page.Controls.Cast<Control>().FirstOrDefault() is AlarmSetupControl ctrl)
                {
                    IAlarm alarm = (IAlarm)ctrl.Tag;
                    ctrl.Unbind(alarm);
                }
                m_tabControl.TabPages.Remove(page);
            }
            _entity = null;
            _addableTypes = null;
            // _addableTypes is null now, so this empties the combo and disables Add; the add tab
            // itself stays.
            UpdateAddControls();
        }

        public void RegisterControls(IControlsManager controlsManager)
        {
        }

        public void ApplyAccessRights()
        {
            UpdateAdditionAndDeletionView(true);
            // Apply access rights to all tabs.
            foreach (AlarmSetupControl child in m_tabControl.TabPages
                .Cast<NTabPage>().Select(p => p.Controls.Cast<Control>().FirstOrDefault() as AlarmSetupControl)
                .Where(c => c != null))
            {
                child.ApplyAccessRights();
            }
        }

        public void NotifyPhysicalValueChanged()
        {
            foreach (AlarmSetupControl child in m_tabControl.TabPages
                .Cast<NTabPage>().Select(p => p.Controls.Cast<Control>().FirstOrDefault() as AlarmSetupControl)
                .Where(c => c != null))
            {
                child.NotifyPhysicalValueChanged();
            }
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private bool TryCreateAndAddTabPage(IAlarm alarm, out NTabPage tabPage)
        {
            if (!AlarmFactoryManager.TryCreateControl(alarm.Type, out AlarmSetupControl ctrl))
            {
                tabPage = null;
                return false;
            }
            tabPage = new NTabPage { Text = alarm.Type.Name };
            ctrl.Dock = DockStyle.Fill;
            tabPage.Controls.Add(ctrl);
            // The alarm goes into Tag after binding, and the close and unbind paths read it back
            // from there.
            ctrl.RegisterControls();
            ctrl.Bind(alarm);
            ctrl.Tag = alarm;
            int addIndex = m_tabControl.TabPages.IndexOf(m_tabAdd);
            // Insert before the add tab, wherever it is; without an add tab the new page goes
            // at the end.
            m_tabControl.TabPages.Insert(addIndex >= 0 ? addIndex : m_tabControl.TabPages.Count, tabPage);
            return true;
        }

        private void InitializeAddableTypes()
        {
            var usedTypes = _entity.Alarms.Select(a => a.Type).ToArray();
            // Example: supported types A (SortIndex 1), B (2) and C (3), and the entity already
            // has a B alarm; the list becomes [A, C].
            _addableTypes = AlarmFactoryManager.GetSupportedTypes(_entity).Where(t => !usedTypes.Contains(t)).OrderBy(t => t.SortIndex).ToList();
        }

        private void UpdateAdditionAndDeletionView(bool checkAccessRights)
        {
            // When false, the role is not queried and modification is allowed; only the
            // add and close handlers pass false.
            var canModify = checkAccessRights
                ? LantariaPrincipal.IsCurrentInRole(
                    AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaRole.SystemOperator.ToString()))
                : true;
            // Example: with modification allowed but every supported type already used, the list
            // is empty, so the add tab is removed.
            var canAdd = canModify && (_addableTypes != null && _addableTypes.Count > 0);
            if (canAdd)
            {
                if (!m_tabControl.TabPages.Contains(m_tabAdd))
                {
                    m_tabControl.TabPages.Add(m_tabAdd);
                }
            }
            else if (m_tabControl.TabPages.Contains(m_tabAdd))
            {
                m_tabControl.TabPages.Remove(m_tabAdd);
            }
            // The close button shows only when an alarm tab is selected; with the add tab selected
            // or no selection, it is hidden.
            m_tabControl.HasClose = canModify && m_tabControl.SelectedIndex >= 0 && m_tabControl.SelectedTab != m_tabAdd;
            UpdateAddControls();
        }

        private void UpdateAddControls()
        {
            m_cmbAdd.Items.Clear();
            if (_addableTypes != null)
            {
                foreach (ConfigurationNodeType t in _addableTypes)
                {
                    m_cmbAdd.Items.Add(new NListBoxItem { Tag = t, Text = t.Name });
                }
            }
            // Preselecting the first item means an enabled Add button always has a type to read in
            // OnAddClick.
            m_btnAdd.Enabled = m_cmbAdd.Items.Count > 0;
            if (m_btnAdd.Enabled)
            {
                m_cmbAdd.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlarmsSetupControl));
            m_tabControl = new NTabControl();
            m_tabAdd = new NTabPage();
            m_images = new ImageList(components);
            m_cmbAdd = new NComboBox();
            m_btnAdd = new NButton();
            m_lblAdd = new Label();
            m_tableAdd = new TableLayoutPanel();
            m_tabControl.SuspendLayout();
            m_tabAdd.SuspendLayout();
            m_tableAdd.SuspendLayout();
            SuspendLayout();
            //
            // m_tabControl
            //
            m_tabControl.AllowTabReorder = true;
            m_tabControl.CloseTabOnMiddleClick = false;
            m_tabControl.Controls.Add(m_tabAdd);
            m_tabControl.Dock = DockStyle.Fill;
            m_tabControl.HasClose = true;
            m_tabControl.ImageList = m_images;
            m_tabControl.Location = new Point(0, 0);
            m_tabControl.Name = nameof(m_tabControl);
            m_tabControl.Padding = new Padding(4, 29, 4, 4);
            m_tabControl.Selectable = true;
            m_tabControl.SelectedIndex = 0;
            m_tabControl.Size = new Size(814, 494);
            m_tabControl.TabIndex = 0;
            m_tabControl.ClosingTab += new CancelEventHandler(OnClosingTab);
            m_tabControl.SelectedTabChanged += new EventHandler(OnSelectedTabChanged);
            //
            // m_tabAdd
            //
            m_tabAdd.Controls.Add(m_tableAdd);
            m_tabAdd.ImageIndex = 0;
            m_tabAdd.Location = new Point(4, 29);
            m_tabAdd.Name = nameof(m_tabAdd);
            m_tabAdd.Size = new Size(806, 461);
            m_tabAdd.TabIndex = 1;
            m_tabAdd.Text = string.Empty;
            m_tabAdd.ToolTipText = string.Empty;
            //
            // m_images
            //
            m_images.ImageStream = (ImageListStreamer)resources.GetObject("m_images.ImageStream");
            m_images.TransparentColor = Color.Transparent;
            m_images.Images.SetKeyName(0, string.Empty);
            //
            // m_cmbAdd
            //
            m_cmbAdd.Dock = DockStyle.Fill;
            m_cmbAdd.Location = new Point(54, 13);
            m_cmbAdd.Margin = new Padding(2, 3, 3, 1);
            m_cmbAdd.Name = nameof(m_cmbAdd);
            m_cmbAdd.Size = new Size(659, 20);
            m_cmbAdd.TabIndex = 0;
            m_cmbAdd.Text = string.Empty;
            //
            // m_btnAdd
            //
            m_btnAdd.Location = new Point(718, 13);
            m_btnAdd.Margin = new Padding(2, 3, 3, 1);
            m_btnAdd.Name = nameof(m_btnAdd);
            m_btnAdd.Size = new Size(75, 20);
            m_btnAdd.TabIndex = 1;
            m_btnAdd.Text = string.Empty;
            m_btnAdd.Click += new EventHandler(OnAddClick);
            //
            // m_lblAdd
            //
            m_lblAdd.AutoSize = true;
            m_lblAdd.Dock = DockStyle.Fill;
            m_lblAdd.Location = new Point(13, 10);
            m_lblAdd.Name = nameof(m_lblAdd);
            m_lblAdd.Size = new Size(36, 24);
            m_lblAdd.TabIndex = 2;
            m_lblAdd.Text = string.Empty;
            m_lblAdd.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_tableAdd
            //
            m_tableAdd.ColumnCount = 3;
            m_tableAdd.ColumnStyles.Add(new ColumnStyle());
            m_tableAdd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tableAdd.ColumnStyles.Add(new ColumnStyle());
            m_tableAdd.Controls.Add(m_lblAdd, 0, 0);
            m_tableAdd.Controls.Add(m_btnAdd, 2, 0);
            m_tableAdd.Controls.Add(m_cmbAdd, 1, 0);
            m_tableAdd.Dock = DockStyle.Fill;
            m_tableAdd.Location = new Point(0, 0);
            m_tableAdd.Margin = new Padding(0);
            m_tableAdd.Name = nameof(m_tableAdd);
            m_tableAdd.Padding = new Padding(10);
            m_tableAdd.RowCount = 2;
            m_tableAdd.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            m_tableAdd.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            m_tableAdd.Size = new Size(806, 461);
            m_tableAdd.TabIndex = 3;
            //
            // AlarmsSetupControl
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tabControl);
            Name = nameof(AlarmsSetupControl);
            Size = new Size(814, 494);
            m_tabControl.ResumeLayout(false);
            m_tabAdd.ResumeLayout(false);
            m_tableAdd.ResumeLayout(false);
            m_tableAdd.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Event Handlers

        private void OnSelectedTabChanged(object sender, EventArgs e)
        {
            UpdateAdditionAndDeletionView(true);
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            // The three steps run in order and stop at the first failure: read the chosen type,
            // let the factory add the alarm to the entity, then build its tab.
            if ((m_cmbAdd.SelectedItem as NListBoxItem)?.Tag is ConfigurationNodeType t
                && AlarmFactoryManager.TryCreateAndAddAlarm(t, _entity, out IAlarm alarm)
                && TryCreateAndAddTabPage(alarm, out NTabPage tabPage))
            {
                // The type leaves the addable list. The view is refreshed without a role query
                // before the new tab is selected.
                _addableTypes.Remove(alarm.Type);
                UpdateAdditionAndDeletionView(false);
                m_tabControl.SelectedTab = tabPage;
                Helper.HasChanges = true;
            }
        }

        private void OnClosingTab(object sender, CancelEventArgs e)
        {
            // Works on the selected tab, the one whose close was requested; its first child must
            // be an AlarmSetupControl.
            if (_entity != null && m_tabControl.SelectedTab.Controls.Cast<Control>().FirstOrDefault() is AlarmSetupControl ctrl)
            {
                // Unbind alarm, add to addable types again and remove alarm from entity. 
                IAlarm alarm = (IAlarm)ctrl.Tag;
                ctrl.Unbind(alarm);
                _addableTypes.Add(alarm.Type);
                // Resorting keeps the returned type in SortIndex order, so the combo lists it
                // where BindAlarms would.
                _addableTypes.Sort((t1, t2) => t1.SortIndex.CompareTo(t2.SortIndex));
                UpdateAdditionAndDeletionView(false);
                // The close proceeds only if RemoveAlarm returns true; otherwise the code falls
                // through to the cancel below.
                e.Cancel = false;
                if (AlarmFactoryManager.RemoveAlarm(alarm, _entity))
                {
                    return;
                }
            }
            e.Cancel = true;
        }

        #endregion
    }
}
