/*
 * Displays one logical function as a fixed-height row with its name, a coloured indicator and a
 * state text. Callers assign LogicalFunction first, which shows the name, resets the state text to
 * unknown and decides visibility. Active then sets the state text and the indicator colour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;

using Resources = ch.AlraBex.Lantaria.Client.Scope.Dms.Properties.Resources;

public class LogicalFunctionControl : XtraUserControl
{
	public const int ROW_HEIGHT = 24;

	private DmsLogicalFunction m_logicalFunction;

	private bool m_active;

	private IContainer components;

	private LayoutControl m_lcMainLayout;

	private LayoutControlGroup m_lcgMainLayoutGroup;

	private SimpleLabelItem m_lblLogicalFunctionName;

	private ColorStatusControl m_colorStatusControl;

	private LayoutControlItem m_lciColorStatus;

	private SimpleLabelItem m_lblLogicalFunctionState;

	public DmsLogicalFunction LogicalFunction
	{
		get
		{
			return m_logicalFunction;
		}
		set
		{
			m_logicalFunction = value;
			m_lblLogicalFunctionState.Text = Resources.UnknownStatus;
			// The control is visible only in the designer or for a non-null function whose
			// IsActive is true; a null value also leaves the previous name text in place.
			base.Visible = base.DesignMode || (m_logicalFunction != null && m_logicalFunction.IsActive);
			if (m_logicalFunction != null)
			{
				m_lblLogicalFunctionName.Text = m_logicalFunction.Name;
			}
		}
	}

	public bool Active
	{
		get
		{
			return m_active;
		}
		set
		{
			m_active = value;
			m_lblLogicalFunctionState.Text = (m_active ? Resources.LogicalFunctionControl_True : Resources.LogicalFunctionControl_False);
			// True shows red and false shows green. The indicator starts grey until Active is
			// first set, and reassigning LogicalFunction does not reset it.
			m_colorStatusControl.State = (m_active ? ColorStatus.Red : ColorStatus.Green);
		}
	}

	public LogicalFunctionControl()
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

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(LogicalFunctionControl));
		m_lcMainLayout = new LayoutControl();
		m_lcgMainLayoutGroup = new LayoutControlGroup();
		m_lblLogicalFunctionName = new SimpleLabelItem();
		m_lblLogicalFunctionState = new SimpleLabelItem();
		m_colorStatusControl = new ColorStatusControl();
		m_lciColorStatus = new LayoutControlItem();
		((ISupportInitialize)m_lcMainLayout).BeginInit();
		m_lcMainLayout.SuspendLayout();
		((ISupportInitialize)m_lcgMainLayoutGroup).BeginInit();
		((ISupportInitialize)m_lblLogicalFunctionName).BeginInit();
		((ISupportInitialize)m_lblLogicalFunctionState).BeginInit();
		((ISupportInitialize)m_lciColorStatus).BeginInit();
		SuspendLayout();
		// m_lcMainLayout
		m_lcMainLayout.AllowCustomization = false;
		m_lcMainLayout.AutoScroll = false;
		m_lcMainLayout.Controls.Add(m_colorStatusControl);
		m_lcMainLayout.Dock = DockStyle.Fill;
		m_lcMainLayout.Location = new Point(0, 0);
		m_lcMainLayout.Name = "";
		m_lcMainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(491, 423, 250, 350);
		m_lcMainLayout.Root = m_lcgMainLayoutGroup;
		m_lcMainLayout.Size = new Size(200, 20);
		m_lcMainLayout.TabIndex = 1;
		m_lcMainLayout.Text = "";
		m_lcMainLayout.AllowCustomization = false;
		// m_lcgMainLayoutGroup
		m_lcgMainLayoutGroup.CustomizationFormText = "";
		m_lcgMainLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
		m_lcgMainLayoutGroup.GroupBordersVisible = false;
		m_lcgMainLayoutGroup.Items.AddRange(new BaseLayoutItem[] { m_lblLogicalFunctionName, m_lciColorStatus, m_lblLogicalFunctionState });
		m_lcgMainLayoutGroup.Name = "";
		m_lcgMainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		m_lcgMainLayoutGroup.Size = new Size(200, 20);
		m_lcgMainLayoutGroup.TextVisible = false;
		// m_lblLogicalFunctionName
		m_lblLogicalFunctionName.AllowHotTrack = false;
		m_lblLogicalFunctionName.CustomizationFormText = "";
		m_lblLogicalFunctionName.Location = new Point(0, 0);
		m_lblLogicalFunctionName.Name = "";
		m_lblLogicalFunctionName.Size = new Size(120, 20);
		m_lblLogicalFunctionName.Text = "";
		m_lblLogicalFunctionName.TextSize = new Size(106, 13);
		// m_lblLogicalFunctionState
		m_lblLogicalFunctionState.AllowHotTrack = false;
		m_lblLogicalFunctionState.CustomizationFormText = "";
		m_lblLogicalFunctionState.Location = new Point(140, 0);
		m_lblLogicalFunctionState.MaxSize = new Size(60, 17);
		m_lblLogicalFunctionState.MinSize = new Size(60, 17);
		m_lblLogicalFunctionState.Name = "";
		m_lblLogicalFunctionState.Size = new Size(60, 20);
		m_lblLogicalFunctionState.SizeConstraintsType = SizeConstraintsType.Custom;
		m_lblLogicalFunctionState.Text = "";
		m_lblLogicalFunctionState.TextSize = new Size(106, 13);
		// m_colorStatusControl
		m_colorStatusControl.BackgroundImage = (Image)resources.GetObject("");
		m_colorStatusControl.BackgroundImageLayout = ImageLayout.Zoom;
		m_colorStatusControl.Location = new Point(122, 2);
		m_colorStatusControl.Name = "";
		m_colorStatusControl.Size = new Size(16, 16);
		m_colorStatusControl.State = ColorStatus.Grey;
		m_colorStatusControl.TabIndex = 5;
		m_colorStatusControl.ToolTipEnabled = false;
		m_colorStatusControl.ToolTipText = "";
		// m_lciColorStatus
		m_lciColorStatus.Control = m_colorStatusControl;
		m_lciColorStatus.CustomizationFormText = "";
		m_lciColorStatus.Location = new Point(120, 0);
		m_lciColorStatus.MaxSize = new Size(20, 20);
		m_lciColorStatus.MinSize = new Size(20, 20);
		m_lciColorStatus.Name = "";
		m_lciColorStatus.Size = new Size(20, 20);
		m_lciColorStatus.SizeConstraintsType = SizeConstraintsType.Custom;
		m_lciColorStatus.TextSize = new Size(0, 0);
		m_lciColorStatus.TextVisible = false;
		// LogicalFunctionControl
		base.Appearance.BackColor = Color.FromArgb(235, 236, 239);
		base.Appearance.Options.UseBackColor = true;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(m_lcMainLayout);
		MaximumSize = new Size(0, 20);
		MinimumSize = new Size(200, 20);
		base.Name = "";
		base.Size = new Size(200, 20);
		((ISupportInitialize)m_lcMainLayout).EndInit();
		m_lcMainLayout.ResumeLayout(false);
		((ISupportInitialize)m_lcgMainLayoutGroup).EndInit();
		((ISupportInitialize)m_lblLogicalFunctionName).EndInit();
		((ISupportInitialize)m_lblLogicalFunctionState).EndInit();
		((ISupportInitialize)m_lciColorStatus).EndInit();
		ResumeLayout(false);
	}
}
