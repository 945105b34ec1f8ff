namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Client.Documents.EventList.Helpers;
    using ch.AlraBex.Lantaria.Client.Documents.EventList.Properties;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
    using ch.AlraBex.Lantaria.Forms;

    using DevExpress.XtraEditors;

    /// <summary>
    ///     Represents a dialog that allows the user to create a new active user defined event.
    /// </summary>
    public partial class NewUserDefinedEventDialog : Form
    {
        #region Fields

        /// <summary>
        /// This is shown in the preview hierarchy when the chosen attach source is absent.
        /// </summary>
        const string NULL_CHARACTER = "-";
        /// <summary>
        ///     The event item that might relate to the newly created event.
        /// </summary>
        private ILantariaEventItem _relatedEventItem;

        /// <summary>
        /// The event entity where the user defined event will be generated.
        /// </summary>
        private IConfigurationNode _selectedNode;

        /// <summary>
        ///     The active configuration that the dialog uses for display and selection operation.
        /// </summary>
        private readonly LantariaConfiguration _activeConfiguration;

        /// <summary>
        ///     The entity selection dialog.
        /// </summary>
        private OkCancelDialog _entitySelectionDialog;

        /// <summary>
        ///     The entity selection tree list.
        /// </summary>
        private SelectionTreeList _entitySelectionTreeList;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="NewUserDefinedEventDialog" /> class.
        /// </summary>
        /// <param name="activeConfiguration">
        ///     The active configuration.
        /// </param>
        /// <param name="relatedEventItem">
        ///     The related event item.
        /// </param>
        public NewUserDefinedEventDialog(ILantariaEventItem relatedEventItem, LantariaConfiguration activeConfiguration) : this(activeConfiguration)
        {
            // This is assigned after the chained constructor has already built the first preview,
            // so that preview was built with no related item. ResetDialog reads this field to
            // enable the options that depend on it.
            this.RelatedEventItem = relatedEventItem;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="NewUserDefinedEventDialog"/> class.
        /// </summary>
        /// <param name="activeConfiguration">
        /// The active configuration.
        /// </param>
        public NewUserDefinedEventDialog(LantariaConfiguration activeConfiguration)
        {
            // This must be assigned before the calls below. Filling the severity list fires the
            // severity handler, which rebuilds the preview, and the preview and the entity tree
            // both read the configuration.
            this._activeConfiguration = activeConfiguration;

            this.InitializeComponent();

            this.InitializeEntitySelection();
            this.DisplayAvailableItem();
            this.DisplaySelectedNewEventDetail();

            this.m_dtpUserDefineTime.SetTimeFormat();
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the current created by property changes.
        /// </summary>
        public event EventHandler OnCurrentCreatedByChanged;

        #endregion
        #region Public Properties

        /// <summary>
        ///     Gets or sets the item that might relate to the created user defined event.
        /// </summary>
        public ILantariaEventItem RelatedEventItem
        {
            get
            {
                return this._relatedEventItem;
            }

            set
            {
                this._relatedEventItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the current selected createdby user.
        /// </summary>
        public string CurrentCreatedByUserName
        {
            get
            {
                // This returns null when the edit value is not a string.
                return this.m_cmbCreatedBy.EditValue as string;
            }
            set
            {
                this.m_cmbCreatedBy.EditValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the current available configuration earlier created by user names.
        /// </summary>
        public IEnumerable<string> CreatedByUserNames
        {
            get
            {
                // A null combo yields an empty array. Non-string items are dropped.
                return this.m_cmbCreatedBy?.Properties.Items.OfType<string>().ToArray() ?? new string[0];
            }
            set
            {
                if (this.m_cmbCreatedBy != null)
                {
                    // Clearing comes first, so a null value leaves the list empty.
                    this.m_cmbCreatedBy.Properties.Items.Clear();
                    
                    if (value != null)
                    {
                        this.m_cmbCreatedBy.Properties.Items.AddRange(value.Cast<object>().ToArray());
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the user-defined event that is based on the dialog settings.
        /// </summary>
        public ILantariaUserGeneratedEventItem CreatedUserEvent
        {
            get
            {
                // A new item is built on every read. With "Current date/time" selected, its
                // timestamp is taken at that moment, so it can differ from the one shown in the
                // preview. The time is stored in UTC, and the creation time comes from
                // LantariaEnvironment.
                return new LantariaUserGeneratedEventItem(
                    this.GetSelectedUserGeneratedEventEntity(),
                    this.GetSelectedTimestamp().ToUniversalTime(),
                    (LantariaEventLevel)this.m_comboBoxEditSeverity.SelectedItem,
                    this.m_chkIsAcknowledgeable.Checked,
                    this.m_rtbComment.Text,
                    this.m_txtmessage.Text,
                    string.Copy(this.m_cmbCreatedBy.EditValue as string ?? string.Empty),
                    LantariaEnvironment.Instance.Now,
                    true);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Reset new event dialog when close and reopen.
        /// </summary>
        public void ResetDialog()
        {
            this.m_rtbComment.Text = string.Empty;
            this.m_txtmessage.Text = string.Empty;

            if (this._relatedEventItem == null)
            {
                // current activated windows does not support this event list. So control "none" and "same" can't be used anymore.
                this.m_optNone.Checked = true;
                this.m_optSamePoint.Enabled = false;
                this.m_optTimeofSelectedEvent.Enabled = false;
            }
            else
            {
                // The options are enabled before "same point" is checked.
                this.m_optSamePoint.Enabled = true;
                this.m_optTimeofSelectedEvent.Enabled = true;
                this.m_optSamePoint.Checked = true;
            }
            // Resetting to the root means the user-selected point starts from the root until
            // Browse picks another node.
            this._selectedNode = _activeConfiguration.Root;
            this._entitySelectionTreeList.CollapseAll();
            // This clears the tree's previous pick so the selection dialog reopens with nothing
            // selected.
            this._entitySelectionTreeList.Model.SelectedItems = null;
            this._entitySelectionTreeList.CollapseAll();

            this.m_optCurrentDatetime.Checked = true;
            this.m_chkIsAcknowledgeable.Checked = false;
            this.m_dtpUserDefineDate.DateTime = DateTime.Now;
            this.m_dtpUserDefineTime.Time = DateTime.Now;
            // This selects the first severity in enum declaration order, matching
            // DisplayAvailableItem.
            this.m_comboBoxEditSeverity.SelectedIndex = 0;
            this.m_cmbDataDomain.SelectedItem = DataDomain.Both;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Method called when acknowledgable property changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender object.
        /// </param>
        /// <param name="e">
        ///     Event arguments.
        /// </param>
        private void OnIsAcknowledgableCheckedChanged(object sender, EventArgs e)
        {
            this.DisplaySelectedNewEventDetail();
        }

        /// <summary>
        ///     Called when the current date time is checked.
        /// </summary>
        /// <param name="sender">
        ///     The sender object.
        /// </param>
        /// <param name="e">
        ///     The event argument.
        /// </param>
        private void OnCurrentDatetimeCheckedChanged(object sender, EventArgs e)
        {
            this.DisplaySelectedNewEventDetail();
        }

        /// <summary>
        /// Called when method on time of selected event checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender object.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void OnTimeofSelectedEventCheckedChanged(object sender, EventArgs e)
        {
            this.DisplaySelectedNewEventDetail();
        }

        /// <summary>
        /// Called when the selected severity changes.
        /// </summary>
        /// <param name="sender">
        /// The sender object.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void OnSeveritySelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplaySelectedNewEventDetail();
        }

        /// <summary>
        /// Called when method on UserDefined DatePicker value changed.
        /// </summary>
        /// <param name="sender">
        /// The sender object.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void OnUserDefinedDateValueChanged(object sender, EventArgs e)
        {
            this.DisplaySelectedNewEventDetail();
        }

        /// <summary>
        /// Called when method on UserDefineDate entered.
        /// </summary>
        /// <param name="sender">
        /// The sender object.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void OnUserDefineDateEnter(object sender, EventArgs e)
        {
            // Focusing either date or time editor switches to the user-defined option, so editing
            // a value implies choosing it.
            this.m_optUserDefineDatetime.Checked = true;
            this.DisplaySelectedNewEventDetail();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that ShowDialog returns OK. Cancel closes
            // without setting it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            if (this._entitySelectionDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The model is single-select, so the first item is the pick. If OK is confirmed
                // with nothing selected, the previous node is kept.
                var selectedItem = this._entitySelectionTreeList.Model.SelectedItems?.FirstOrDefault();
                if (selectedItem != null)
                {
                    this._selectedNode = (IConfigurationNode)selectedItem;
                }

                this.DisplaySelectedNewEventDetail();
            }
        }

        /// <summary>
        /// Called when the attached to checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender object.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void OnAttachedToCheckedChanged(object sender, EventArgs e)
        {
            // All three attach options route here. Browse is usable only while "Selected point" is
            // checked.
            this.m_btnBrowse.Enabled = this.m_optUserSelectedPoint.Checked;

            this.DisplaySelectedNewEventDetail();
        }

        /// <summary>
        /// Called when current created by changes.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnCreatedByEditValueChanged(object sender, EventArgs e)
        {
            // The original event args are forwarded, and nothing is raised when there are no
            // subscribers.
            this.OnCurrentCreatedByChanged?.Invoke(this, e);
        }

        private string GetSelectedNodeAsString(ConfigurationView view)
        {
            if (this.m_optNone.Checked)
            {
                // NULL_CHARACTER means there is no source to read a node from. A null node instead
                // yields Resources.Missing.
                return _activeConfiguration == null ? NULL_CHARACTER : FormatConfigurationNodeAsString(_activeConfiguration.Root, view);
            }

            if (this.m_optSamePoint.Checked)
            {
                return this._relatedEventItem == null ? NULL_CHARACTER : FormatConfigurationNodeAsString(this._relatedEventItem.Configuration.ConfigurationNode, view);
            }

            // The user-selected point is null until ResetDialog or Browse sets it, so the preview
            // shows the missing text.
            return FormatConfigurationNodeAsString(this._selectedNode, view);
        }

        private void DisplayAvailableItem()
        {
            // Every enum value is listed in declaration order. The text editor is disabled so that
            // only listed values can be chosen.
            foreach (LantariaEventLevel configurationItemLevel in Enum.GetValues(typeof(LantariaEventLevel)))
            {
                this.m_comboBoxEditSeverity.Properties.Items.Add(configurationItemLevel);
            }

            this.m_comboBoxEditSeverity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // The guard covers an enum with no values. Setting the index fires
            // OnSeveritySelectedIndexChanged, which refreshes the preview.
            if (this.m_comboBoxEditSeverity.Properties.Items.Count > 0)
            {
                this.m_comboBoxEditSeverity.SelectedIndex = 0;
            }

            foreach (DataDomain configurationItemLevel in Enum.GetValues(typeof(DataDomain)))
            {
                this.m_cmbDataDomain.Properties.Items.Add(configurationItemLevel);
            }

            this.m_cmbDataDomain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            if (this.m_cmbDataDomain.Properties.Items.Count > 0)
            {
                // DataDomain.Both is the default domain, and ResetDialog restores it.
                this.m_cmbDataDomain.SelectedItem = DataDomain.Both;
            }
        }

        private void DisplaySelectedNewEventDetail()
        {
            this.m_rtbEventDetail.Text = string.Empty;
            
            StringBuilder builder = new StringBuilder();
            builder.Append(HtmlHelper.GetStyles());

            builder.Append(HtmlHelper.GetHeader(Resources.Event_Information));
            builder.Append("<table class=\"maintable\">");

            builder.Append(HtmlHelper.GetProperty(Resources.Name, Resources.User_Generated_Event));
            // Invariant culture gives month/day/year with a 24-hour clock, whatever the operator's
            // locale.
            builder.Append(HtmlHelper.GetProperty(Resources.Time_Stamp, this.GetSelectedTimestamp().ToString(CultureInfo.InvariantCulture)));
            builder.Append(HtmlHelper.GetProperty(Resources.Event_Type, LantariaEventType.UserGenerated.ToLocalizedString()));
            builder.Append(HtmlHelper.GetProperty(Resources.Severity, this.m_comboBoxEditSeverity.Text));

            builder.Append("</table>");

            var machinery = this.GetSelectedNodeAsString(ConfigurationView.Machinery);
            var hardware = this.GetSelectedNodeAsString(ConfigurationView.Hardware);

            builder.Append(HtmlHelper.GetHeader(Resources.Hierarchy));
            builder.Append("<table class=\"maintable\">");

            builder.Append(HtmlHelper.GetProperty(Resources.Machine, machinery));
            builder.Append(HtmlHelper.GetProperty(Resources.Hardware, hardware));

            builder.Append("</table>");

            builder.Append(HtmlHelper.GetHeader(Resources.Acknowledgement));
            builder.Append("<table class=\"maintable\">");

            builder.Append(HtmlHelper.GetProperty(Resources.IsAcknowledgable, this.m_chkIsAcknowledgeable.Checked ? Resources.Word_Yes : Resources.Word_No));

            builder.Append("</table>");

            // The whole preview is rebuilt on every call, and assigning HtmlText replaces the
            // previous contents.
            this.m_rtbEventDetail.HtmlText = builder.ToString();
        }

        /// <summary>
        /// Creates the entity selection dialog if it does not exist yet.
        /// </summary>
        private void InitializeEntitySelection()
        {
            // The tree and its dialog are built once and reused across Browse clicks. The tree is
            // single-select without checkboxes, and inner nodes can be picked as well as leaves.
            if (this._entitySelectionDialog == null)
            {
                this._entitySelectionTreeList = new SelectionTreeList();
                this._entitySelectionTreeList.Model = new ConfigurationNodeSelectionTreeListModel(
                        this._entitySelectionTreeList,
                        false,
                        ConfigurationView.Hardware,
                        ConfigurationView.Machinery)
                    {
                        LeafSelectionOnly = false,
                        MultiSelect = false,
                        ShowCheckBoxes = false
                    };
                ((ConfigurationNodeSelectionTreeListModel)this._entitySelectionTreeList.Model).Configuration = this._activeConfiguration;

                this._entitySelectionDialog = new OkCancelDialog(this._entitySelectionTreeList, Resources.SelectEventEntity);
            }
        }

        private DateTime GetSelectedTimestamp()
        {
            // With no related event, "time of selected event" falls back to the user-defined date
            // and time editors.
            if (this.m_optTimeofSelectedEvent.Checked)
            {
                if (this._relatedEventItem != null)
                {
                    // A Utc or Unspecified timestamp is shifted to local time, while a Local one
                    // is returned unchanged.
                    return this._relatedEventItem.TimeStamp.ToLocalTime();
                }
                var date = this.m_dtpUserDefineDate.DateTime;
                var time = this.m_dtpUserDefineTime.Time;
                // The date editor's day is combined with the time editor's clock. For example,
                // that day plus 14:05:30.250 gives that day at 14:05:30.250, Local kind.
                return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond, DateTimeKind.Local);
            }
            else
            {
                if (this.m_optUserDefineDatetime.Checked)
                {
                    var date = this.m_dtpUserDefineDate.DateTime;
                    var time = this.m_dtpUserDefineTime.Time;
                    return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond, DateTimeKind.Local);
                }
            }

            // "Current date/time" ends up here, as does the case where no time option is checked.
            return DateTime.Now;
        }

        private ILantariaUserGeneratedEventEntity GetSelectedUserGeneratedEventEntity()
        {
            if (this.m_optNone.Checked)
            {
                // Each branch returns the first user-generated entity whose data domain matches
                // the combo, or null when the node has none. Unboxing the combo's SelectedItem
                // requires a data domain to be selected.
                return _activeConfiguration.Root.EventEntities.OfType<ILantariaUserGeneratedEventEntity>().FirstOrDefault(e => e.DataDomain == (DataDomain)this.m_cmbDataDomain.SelectedItem);
            }
            
            if (this.m_optSamePoint.Checked)
            {
                // This branch needs a related event item. ResetDialog disables "same point" when
                // there is none.
                return this._relatedEventItem.Configuration.ConfigurationNode.EventEntities.OfType<ILantariaUserGeneratedEventEntity>().FirstOrDefault(e => e.DataDomain == (DataDomain)this.m_cmbDataDomain.SelectedItem);
            }

            if (this.m_optUserSelectedPoint.Checked)
            {
                return this._selectedNode.EventEntities.OfType<ILantariaUserGeneratedEventEntity>().FirstOrDefault(e => e.DataDomain == (DataDomain)this.m_cmbDataDomain.SelectedItem);
            }

            // This is reached only when none of the three attach options is checked.
            throw new NotSupportedException();
        }

        private static string FormatConfigurationNodeAsString(IConfigurationNode node, ConfigurationView view)
        {
            if (node != null)
            {
                IEnumerable<IConfigurationNode> nodesAboveVisibleInHierarchy;
                return node.GetStringHierarchy(view, false, false, false, out nodesAboveVisibleInHierarchy, false, null, null);
            }

            return Resources.Missing;
        }

        #endregion
    }
}
