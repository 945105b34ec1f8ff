using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Documents.EventList.Helpers;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Forms
{
	/// <summary>
	/// Dialog for the item details of an event.
	/// </summary>
	public partial class EventDetailDialog : LantariaDialogBox
	{
		private bool m_isWritingSupported = true;
		private ILantariaEventItem m_currentItem;
		private HierarchyDialog m_hierarchyDialog;
		private LantariaConfiguration m_lantariaConfiguration;

		/// <summary>
		/// Occurs when user requests to save a new user event.
		/// </summary>
		public event EventHandler NewUserEventClick;

		/// <summary>
		/// Occurs when user requests to delete an event.
		/// </summary>
		public event EventHandler DeleteClick;

		/// <summary>
		/// Occurs when user requests to go to the previous event.
		/// </summary>
		public event EventHandler PreviousEventClick;

		/// <summary>
		/// Occurs when user requests to go to the next event.
		/// </summary>
		public event EventHandler NextEventClick;

		/// <summary>
		/// Occurs when user requests to acknowledge the event.
		/// </summary>
		public event EventHandler AcknowledgedClick;

		/// <summary>
		/// Occurs when user changes the name for the acknowledgment.
		/// </summary>
		public event EventHandler CurrentAcknowledgmentUserNameChanged;

		/// <summary>
		/// Occurs when the user requests to save the current comment.
		/// <para>The current comment is bubbled up with the event arguments.</para>
		/// </summary>
		public event EventHandler<EventArgs<string>> CommentChanged;

		/// <summary>
		/// Gets or sets the current item.
		/// </summary>
		/// <value>Current item.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILantariaEventItem CurrentItem
		{
			get { return m_currentItem; }

			set
			{
				m_currentItem = value;

				// The configuration root is cached here because the hierarchy dialog is populated
				// from it later. It is reset to null together with the item so a stale root is
				// never used.
				m_lantariaConfiguration = m_currentItem != null ? (LantariaConfiguration)m_currentItem.Configuration.ConfigurationNode.Root : null;
				UpdateDetailContent();
			}
		}

		/// <summary>
		/// Enables or disables a button to browse through the event list.
		/// </summary>
		/// <value>True if back button is enabled.</value>
		public bool PreviousEventEnabled
		{
			get { return m_barEvents.PreviousEventEnabled; }
			set { m_barEvents.PreviousEventEnabled = value; }
		}

		/// <summary>
		/// Enables or disables a button to browse through the event list.
		/// </summary>
		/// <value>True if next button is enabled.</value>
		public bool NextEventEnabled
		{
			get { return m_barEvents.NextEventEnabled; }
			set { m_barEvents.NextEventEnabled = value; }
		}

		/// <summary>
		/// Sets a value indicating whether this dialog is connected to a configuration.
		/// <para>True if connected. Otherwise, false.</para>
		/// </summary>
		public bool IsConnected
		{
			set { m_barEvents.IsConnected = value; }
		}

		/// <summary>
		/// Gets or sets whether writing the <see cref="EventList"/> or the current <see cref="UasEventItem"/> is supported or not.
		/// <para>True if writing is supported. Otherwise, false.</para>
		/// </summary>
		/// <value>Write access permission.</value>
		public bool IsWritingSupported
		{
			get { return m_isWritingSupported; }
			set
			{
				m_isWritingSupported = value;
				UpdateDetailContent();
			}
		}

		/// <summary>
		/// Gets or sets the current acknowledgment user name.
		/// <para>The current name is shown in the filter drop down menu.</para>
		/// </summary>
		/// <value>The name in the filter drop down menu.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CurrentAcknowledgmentUserName
		{
			get { return m_barEvents.CurrentAcknowledgmentUserName; }
			set { m_barEvents.CurrentAcknowledgmentUserName = value; }
		}

		/// <summary>
		/// Gets or sets the acknowledgment user names that are displayed in the filter drop down menu.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<string> AcknowledgmentUserNames
		{
			get { return m_barEvents.AcknowledgmentUserNames; }
			set { m_barEvents.AcknowledgmentUserNames = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EventDetailDialog"/> class.
		/// </summary>
		public EventDetailDialog()
		{
			InitializeComponent();
			m_barEvents.InitializeComponent(m_barManager, false, true);
			m_barEvents.AcknowledgedClick += OnAcknowledgeClick;
		}

		/// <summary>
		/// Updates the GUI.
		/// </summary>
		private void UpdateDetailContent()
		{
			if (InvokeRequired)
			{
				// UpdateDetailContent may be called from a non-UI thread, for example by the
				// CurrentItem or IsWritingSupported setters. BeginInvoke re-enters this method on
				// the UI thread without blocking the caller. Every control access below must stay
				// inside the else branch.
				BeginInvoke(new MethodInvoker(UpdateDetailContent));
			}
			else
			{
				m_barEvents.NewUserEventEnabled = m_isWritingSupported;

				bool isEventPresent = m_currentItem != null;
				bool isBarAndItemPresent = m_isWritingSupported && m_currentItem != null;

				m_txtComment.Text = isEventPresent ? m_currentItem.Comment : string.Empty;
				// The comment stays read-only unless writing is supported, an item is present and
				// that item reports itself as editable. With no item, the expression
				// short-circuits before IsEditable is read.
				m_txtComment.Properties.ReadOnly = !(isBarAndItemPresent && m_currentItem.IsEditable);
			    // Setting Text can leave a selection or caret position from the previous event.
			    // Resetting both editors keeps the new text unselected and scrolled to its start.
			    m_txtComment.SelectionStart = 0;
			    m_txtComment.SelectionLength = 0;
			    m_txtMessage.SelectionStart = 0;
			    m_txtMessage.SelectionLength = 0;

			    // Delete is offered only for persisted items. Acknowledge is offered only when the
			    // item can be acknowledged and has not been acknowledged yet.
			    m_barEvents.DeleteEventEnabled = m_isWritingSupported && isEventPresent && m_currentItem.IsPersisted;
				m_barEvents.AcknowledgeEventEnabled = m_isWritingSupported && isEventPresent && m_currentItem.IsAcknowledgeable && !m_currentItem.Acknowledged;

				DisplayEventDetail();
			}
		}

		/// <summary>
		/// Displays the current event detail.
		/// </summary>
		private void DisplayEventDetail()
		{
			var style = new StringBuilder();
			style.Append(HtmlHelper.GetStyles());

			if (m_currentItem != null)
			{
				// A single ampersand would be taken as a mnemonic prefix and hidden. Doubling it
				// shows the name literally, so "A&B" is displayed as "A&B" rather than "AB".
				m_lblName.Text = m_currentItem.Configuration.Name.Replace("&", "&&");
				m_lblTimestamp.Text = m_currentItem.TimeStamp.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
				m_lblEventType.Text = m_currentItem.Type.ToLocalizedString();
				m_txtMessage.Text = m_currentItem.Message;

				// Alarm events show the severity they moved to, with an icon coloured by that
				// severity. Other events fall back to the generic event level, with its icon
				// scaled to 16 by 16 pixels.
				if (m_currentItem is ILantariaAlarmEventItem)
				{
					SeverityLevel severity = ((ILantariaAlarmEventItem)m_currentItem).SeverityTo;
					m_lblSeverity.Text = severity.GetName(true);
					m_lblSeverity.Appearance.Image = severity.GetIcon(severity.GetColor());
				}
				else
				{
					LantariaEventLevel level = m_currentItem.Level;
					m_lblSeverity.Text = level.ToLocalizedString();
					m_lblSeverity.Appearance.Image = EventLevelExtension.GetIcon(level).Resize(16, 16);
				}


				IConfigurationNode node = m_currentItem.Configuration.ConfigurationNode;

				// For an alarm, the machinery link is resolved on the alarm's data entity, not on
				// the alarm node itself. GetHierarchy and OnHplOpenLink apply the same
				// substitution, so all three must stay aligned.
				if (node is IAlarm)
					node = ((IAlarm)node).DataEntity;

				// The machine link is enabled only when the node's machinery hierarchy reaches a
				// configuration root. Otherwise the link is emptied and disabled. The hardware
				// link below has no such check and is always enabled when an item is present.
				if (IsNodeInView(node, ConfigurationView.Machinery))
				{
					string machinery = GetHierarchy(ConfigurationView.Machinery);
					m_hplMachine.Text = machinery;
					m_hplMachine.ToolTip = machinery;
					m_hplMachine.Enabled = true;
				}
				else
				{
					m_hplMachine.Text = String.Empty;
					m_hplMachine.ToolTip = String.Empty;
					m_hplMachine.Enabled = false;
				}

                string hardware = GetHierarchy(ConfigurationView.Hardware);
				m_hplHardware.Text = hardware;
				m_hplHardware.ToolTip = hardware;
				m_hplHardware.Enabled = true;

				m_lblIsAcknowledgeable.Text = m_currentItem.IsAcknowledgeable ? "Yes" : "No";
				m_lblAcknowledgedBy.Text = m_currentItem.Acknowledgment == null ? String.Empty : m_currentItem.Acknowledgment.User;
				m_lblAcknowledgedTimestamp.Text = m_currentItem.Acknowledgment == null ? String.Empty : m_currentItem.Acknowledgment.TimeStamp.ToLocalTime().ToString(System.Globalization.CultureInfo.InvariantCulture);

				m_lblAcknowledgedByLabel.Enabled = m_currentItem.IsAcknowledgeable || m_currentItem.Acknowledged;
				m_lblAcknowledgedTimestampLabel.Enabled = m_currentItem.IsAcknowledgeable || m_currentItem.Acknowledged;

				// Populating the comment box above raises EditValueChanged, which enables Save and
				// Discard. Disabling them here, after the text is set, leaves a freshly loaded
				// event with nothing pending.
				m_btnSave.Enabled = false;
				m_btnDiscard.Enabled = false;

				// The tooltip decision depends on the new link texts, so it is recomputed here as
				// well as on every resize.
				OnEventDetailDialogResize(null, null);

			}
			else
			{
				m_lblName.Text = string.Empty;
				m_lblTimestamp.Text = string.Empty;
				m_lblEventType.Text = string.Empty;
				m_txtMessage.Text = string.Empty;
				m_lblSeverity.Text = string.Empty;
				m_lblSeverity.Appearance.Image = null;
				m_hplMachine.Text = string.Empty;
				m_hplMachine.ToolTip = String.Empty;
				m_hplMachine.Enabled = false;
				m_hplHardware.Text = string.Empty;
				m_hplHardware.ToolTip = string.Empty;
				m_hplHardware.Enabled = false;
				m_lblIsAcknowledgeable.Text = string.Empty;
				m_lblAcknowledgedBy.Text = string.Empty;
				m_lblAcknowledgedTimestamp.Text = string.Empty;
			}
		}

		/// <summary>
		/// Builds the hierarchy dialog.
		/// </summary>
		/// <param name="cfgView">Configuration view used as input for the selection tree list in the hierarchy dialog.</param>
		/// <returns>The built hierarchy dialog.</returns>
		private static HierarchyDialog BuildHierarchyDialog(ConfigurationView cfgView)
		{
			HierarchyDialog dialog = new HierarchyDialog();
			var model = new ConfigurationNodeSelectionTreeListModel(dialog, false, new[] { cfgView });

			model.LeafSelectionOnly = false;
			model.MultiSelect = true;
			model.ShowCheckBoxes = false;
			dialog.Model = model;
			return dialog;
		}

		/// <summary>
		/// Populates the selection tree list in the hierarchy dialog.
		/// </summary>
		private void PopulateSelectionTreeListDialog()
		{
			((ConfigurationNodeSelectionTreeListModel)m_hierarchyDialog.Model).Configuration = m_lantariaConfiguration;
		}

		/// <summary>
		/// Raises the <see cref="NewUserEventClick"/> event.
		/// </summary>
		private void OnNewUserEventClick(object sender, EventArgs e)
		{
			if (NewUserEventClick != null)
				NewUserEventClick(this, e);
		}

		/// <summary>
		/// Raises the <see cref="DeleteClick"/> event.
		/// </summary>
		private void OnDeleteEventClick(object sender, EventArgs e)
		{
			if (DeleteClick != null)
				DeleteClick(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PreviousEventClick"/> event.
		/// </summary>
		private void OnPreviousEventClick(object sender, EventArgs e)
		{
			if (PreviousEventClick != null)
				PreviousEventClick(this, e);
		}

		/// <summary>
		/// Raises the <see cref="NextEventClick"/> event.
		/// </summary>
		private void OnNextEventClick(object sender, EventArgs e)
		{
			if (NextEventClick != null)
				NextEventClick(this, e);
		}

		/// <summary>
		/// Raises the <see cref="AcknowledgedClick"/> event.
		/// </summary>
		private void OnAcknowledgeClick(object sender, EventArgs e)
		{
			if (AcknowledgedClick != null)
				AcknowledgedClick(this, e);
		}

		private void OnCurrentAcknowledgmentNameChanged(object sender, EventArgs e)
		{
			if (CurrentAcknowledgmentUserNameChanged != null)
				CurrentAcknowledgmentUserNameChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="CommentChanged"/> event.
		/// </summary>
		private void OnSaveCommentClick(object sender, EventArgs e)
		{
			// Both buttons are disabled before the event is raised. A handler that reloads the
			// item cannot then leave them enabled by mistake.
			m_btnSave.Enabled = false;
			m_btnDiscard.Enabled = false;
			if (CommentChanged != null)
				CommentChanged(this, new EventArgs<string>(m_txtComment.Text));
		}

		/// <summary>
		/// Resets the comment to the original value.
		/// </summary>
		private void OnDiscardCommentClick(object sender, EventArgs e)
		{
			// Discard restores the comment from the current item, or clears it when there is no
			// item. Setting the text raises EditValueChanged and re-enables the buttons, so they
			// are disabled only afterwards.
			m_txtComment.Text = m_currentItem == null ? string.Empty : m_currentItem.Comment;
			m_btnSave.Enabled = false;
			m_btnDiscard.Enabled = false;
		}

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		private void OnCloseClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Checks if a tooltip is needed.
		/// </summary>
		private void OnEventDetailDialogResize(object sender, EventArgs e)
		{
			m_hplMachine.ShowToolTips = GetTextWidth(m_hplMachine) > m_hplMachine.Width;
            m_hplHardware.ShowToolTips = GetTextWidth(m_hplHardware) > m_hplHardware.Width;

		}

		/// <summary>
		/// Hides the <see cref = "HierarchyDialog" />.
		/// </summary>
		private void OnEventDetailDialogVisibleChanged(object sender, EventArgs e)
		{
			// Hiding this dialog also hides any hierarchy dialog still open, so it does not remain
			// orphaned on screen.
			if (m_hierarchyDialog != null && !Visible)
			{
				m_hierarchyDialog.Hide();
			}
		}

		/// <summary>
		/// The machinery hyperlink open handler.
		/// </summary>
		private void OnHplMachineOpenLink(object sender, OpenLinkEventArgs e)
		{
			OnHplOpenLink(ConfigurationView.Machinery);
		}

		/// <summary>
		/// The hardware hyperlink open handler.
		/// </summary>
		private void OnHplHardwareOpenLink(object sender, OpenLinkEventArgs e)
		{
			OnHplOpenLink(ConfigurationView.Hardware);
		}

		/// <summary>
		/// Shows the open hyperlink handler.
		/// </summary>
		private void OnHplOpenLink(ConfigurationView view)
		{
			
			// A new hierarchy dialog is built on every click for the requested view, replacing the
			// previous reference. The configuration must be assigned before nodes are selected,
			// because selection looks up nodes in that configuration.
			m_hierarchyDialog = BuildHierarchyDialog(view);
			PopulateSelectionTreeListDialog();

			// Select cfg item if view is machinery and item is alarm
			IConfigurationNode cfgItem = m_currentItem.Configuration.ConfigurationNode;
			// The alarm-to-data-entity substitution applies only to the machinery view. The
			// hardware view selects the alarm node itself.
			if (Equals(view, ConfigurationView.Machinery) && cfgItem is IAlarm)
				cfgItem = ((IAlarm)cfgItem).DataEntity;

			((ConfigurationNodeSelectionTreeListModel)m_hierarchyDialog.Model).SetSelectedNodes(new[]{cfgItem});
			m_hierarchyDialog.SelectionTreeList.ExpandOnlySelectedNodes();
			// ShowDialog is modal and owned by this form, so this call blocks until the hierarchy
			// dialog closes.
			m_hierarchyDialog.ShowDialog(this);
			
		}

		/// <summary>
		/// Enables the save and discard button.
		/// </summary>
		private void OnTxtCommentEditValueChanged(object sender, EventArgs e)
		{
			m_btnSave.Enabled = true;
			m_btnDiscard.Enabled = true;
		}

		/// <summary>
		/// Gets the text width.
		/// </summary>
		private static int GetTextWidth(HyperLinkEdit control)
		{
			using (Graphics graphics = control.CreateGraphics())
			{
				// The text width is rounded to whole pixels and compared with the control width.
				// For example, a measured 399.6 becomes 400, which exceeds a width of 399, so the
				// tooltip shows the full path hidden by the ellipsis trimming.
				return (int)Math.Round(graphics.MeasureString(control.Text, control.Font).Width);
			}
		}

		/// <summary>
		/// Gets the hierarchy of the current item in the given view.
		/// </summary>
		/// <returns>The hierarchy.</returns>
		private string GetHierarchy(ConfigurationView view)
		{
	        // GetHierarchy returns an empty string when there is no item or no configuration, so
	        // callers can assign the result directly.
	        if (m_currentItem != null && m_currentItem.Configuration != null)
	        {
                IConfigurationNode node = m_currentItem.Configuration.ConfigurationNode;

                if (Equals(view, ConfigurationView.Machinery) && node is IAlarm)
                    node = ((IAlarm)node).DataEntity;

	            IEnumerable<IConfigurationNode> hierarchyNodes;
                return node.GetStringHierarchy(view, true, false, false, 
                    out hierarchyNodes);
	        }
	        return String.Empty;
		}

		private static bool IsNodeInView(IConfigurationNode node, ConfigurationView view)
		{
			// GetObjectHierarchy yields a sequence of paths. The node counts as in the view if any
			// path contains a configuration root node. If there are no paths, the result is false.
			return node.GetObjectHierarchy(view).Any(l => l.Any(n => n is IConfigurationRootNode));
		}
	}
}
