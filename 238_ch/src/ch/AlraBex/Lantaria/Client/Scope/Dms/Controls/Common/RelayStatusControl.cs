/*
 * Displays one relay as a row with its name, a coloured indicator and an activation text, and puts
 * a tooltip describing the relay's full status on all three items. Relay sets the name and
 * visibility and resets the state text to unknown. Status then fills in the text, colour and
 * tooltips from the relay status flags. Height is fixed at ROW_HEIGHT, while width may grow from
 * 200 because a maximum width of 0 leaves it unbounded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;

using Resources = ch.AlraBex.Lantaria.Client.Scope.Dms.Properties.Resources;

public class RelayStatusControl : XtraUserControl
{
	public const int ROW_HEIGHT = 20;

	private DmsRelay m_relay;

	private RelayStatus m_relayStatus;

	private IContainer components;

	private LayoutControl m_lvMainLayout;

	private LayoutControlGroup m_lcgMainLayoutGroup;

	private SimpleLabelItem m_lblRelayName;

	private SimpleLabelItem m_lblRelayState;

	private ColorStatusControl m_colorStatusControl;

	private LayoutControlItem m_lciColorStatus;

	public DmsRelay Relay
	{
		get
		{
			return m_relay;
		}
		set
		{
			m_relay = value;
			m_lblRelayState.Text = Resources.UnknownStatus;
			// The control is hidden unless it is in the designer or the relay is non-null and
			// active.
			base.Visible = base.DesignMode || (m_relay != null && m_relay.IsActive);
			if (m_relay != null)
			{
				m_lblRelayName.Text = m_relay.Name;
			}
		}
	}

	public RelayStatus Status
	{
		get
		{
			return m_relayStatus;
		}
		set
		{
			m_relayStatus = value;
			string toolTipText = RelayStatusControl.GetToolTipText(m_relayStatus);
			m_lblRelayName.OptionsToolTip.ToolTip = toolTipText;
			m_lblRelayState.OptionsToolTip.ToolTip = toolTipText;
			m_lciColorStatus.OptionsToolTip.ToolTip = toolTipText;
			// Only Activated drives the text and the colour (true shows red, false shows green);
			// Latched and Nde appear only in the tooltip.
			m_lblRelayState.Text = (m_relayStatus.Activated ? Resources.RelayStatusControl_True : Resources.RelayStatusControl_False);
			m_colorStatusControl.State = (m_relayStatus.Activated ? ColorStatus.Red : ColorStatus.Green);
		}
	}

	public RelayStatusControl()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private static string GetToolTipText(RelayStatus relayStatus)
	{
		// Builds three lines: activation, then latching, then Nde versus Ne. For example,
		// Activated true, Latched false and Nde true give the activated, not-latched and Nde
		// texts.
		return (relayStatus.Activated ? Resources.RelayStatus_ActivatedStatus : Resources.RelayStatus_NotActivatedStatus) + Environment.NewLine + (relayStatus.Latched ? Resources.RelayStatus_LatchedStatus : Resources.RelayStatus_NotLatchedStatus) + Environment.NewLine + (relayStatus.Nde ? Resources.RelayStatus_NdeStatus : Resources.RelayStatus_NeStatus);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(RelayStatusControl));
		m_lvMainLayout = new LayoutControl();
		m_colorStatusControl = new ColorStatusControl();
		m_lcgMainLayoutGroup = new LayoutControlGroup();
		m_lblRelayName = new SimpleLabelItem();
		m_lblRelayState = new SimpleLabelItem();
		m_lciColorStatus = new LayoutControlItem();
		((ISupportInitialize)m_lvMainLayout).BeginInit();
		m_lvMainLayout.SuspendLayout();
		((ISupportInitialize)m_lcgMainLayoutGroup).BeginInit();
		((ISupportInitialize)m_lblRelayName).BeginInit();
		((ISupportInitialize)m_lblRelayState).BeginInit();
		((ISupportInitialize)m_lciColorStatus).BeginInit();
		SuspendLayout();
		// m_lvMainLayout
		m_lvMainLayout.AllowCustomization = false;
		m_lvMainLayout.AutoScroll = false;
		m_lvMainLayout.Controls.Add(m_colorStatusControl);
		m_lvMainLayout.Dock = DockStyle.Fill;
		m_lvMainLayout.Location = new Point(0, 0);
		m_lvMainLayout.Name = "";
		m_lvMainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(491, 423, 250, 350);
		m_lvMainLayout.Root = m_lcgMainLayoutGroup;
		m_lvMainLayout.Size = new Size(200, ROW_HEIGHT);
		m_lvMainLayout.TabIndex = 1;
		m_lvMainLayout.Text = "";
		m_lvMainLayout.AllowCustomization = false;
		// m_colorStatusControl
		m_colorStatusControl.BackgroundImage = (Image)resources.GetObject("");
		m_colorStatusControl.BackgroundImageLayout = ImageLayout.Zoom;
		m_colorStatusControl.Location = new Point(122, 2);
		m_colorStatusControl.Name = "";
		m_colorStatusControl.Size = new Size(16, 16);
		m_colorStatusControl.TabIndex = 4;
		// m_lcgMainLayoutGroup
		m_lcgMainLayoutGroup.CustomizationFormText = "";
		m_lcgMainLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
		m_lcgMainLayoutGroup.GroupBordersVisible = false;
		m_lcgMainLayoutGroup.Items.AddRange(new BaseLayoutItem[] { m_lblRelayName, m_lblRelayState, m_lciColorStatus });
		m_lcgMainLayoutGroup.Location = new Point(0, 0);
		m_lcgMainLayoutGroup.Name = "";
		m_lcgMainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		m_lcgMainLayoutGroup.Size = new Size(200, ROW_HEIGHT);
		m_lcgMainLayoutGroup.Text = "";
		m_lcgMainLayoutGroup.TextVisible = false;
		// m_lblRelayName
		m_lblRelayName.AllowHotTrack = false;
		m_lblRelayName.CustomizationFormText = "";
		m_lblRelayName.Location = new Point(0, 0);
		m_lblRelayName.Name = "";
		m_lblRelayName.Size = new Size(120, ROW_HEIGHT);
		m_lblRelayName.Text = "";
		m_lblRelayName.TextSize = new Size(57, 13);
		// m_lblRelayState
		m_lblRelayState.AllowHotTrack = false;
		m_lblRelayState.CustomizationFormText = "";
		m_lblRelayState.Location = new Point(140, 0);
		m_lblRelayState.MaxSize = new Size(60, 17);
		m_lblRelayState.MinSize = new Size(60, 17);
		m_lblRelayState.Name = "";
		m_lblRelayState.Size = new Size(60, ROW_HEIGHT);
		m_lblRelayState.SizeConstraintsType = SizeConstraintsType.Custom;
		m_lblRelayState.Text = "";
		m_lblRelayState.TextSize = new Size(57, 13);
		// m_lciColorStatus
		m_lciColorStatus.Control = m_colorStatusControl;
		m_lciColorStatus.CustomizationFormText = "";
		m_lciColorStatus.Location = new Point(120, 0);
		m_lciColorStatus.MaxSize = new Size(ROW_HEIGHT, ROW_HEIGHT);
		m_lciColorStatus.MinSize = new Size(ROW_HEIGHT, ROW_HEIGHT);
		m_lciColorStatus.Name = "";
		m_lciColorStatus.Size = new Size(ROW_HEIGHT, ROW_HEIGHT);
		m_lciColorStatus.SizeConstraintsType = SizeConstraintsType.Custom;
		m_lciColorStatus.Text = "";
		m_lciColorStatus.TextSize = new Size(0, 0);
		m_lciColorStatus.TextToControlDistance = 0;
		m_lciColorStatus.TextVisible = false;
		// RelayStatusControl
		base.Appearance.BackColor = Color.FromArgb(235, 236, 239);
		base.Appearance.Options.UseBackColor = true;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(m_lvMainLayout);
		MaximumSize = new Size(0, ROW_HEIGHT);
		MinimumSize = new Size(200, ROW_HEIGHT);
		base.Name = "";
		base.Size = new Size(200, ROW_HEIGHT);
		((ISupportInitialize)m_lvMainLayout).EndInit();
		m_lvMainLayout.ResumeLayout(false);
		((ISupportInitialize)m_lcgMainLayoutGroup).EndInit();
		((ISupportInitialize)m_lblRelayName).EndInit();
		((ISupportInitialize)m_lblRelayState).EndInit();
		((ISupportInitialize)m_lciColorStatus).EndInit();
		ResumeLayout(false);
	}
}
