// Stand-in for DevExpress.XtraEditors: editors and containers built on the matching Windows Forms controls
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode
	{
		Default,
		None,
		Horizontal,
		Vertical,
		SingleLine
	}

	public enum ImageAlignToText
	{
		None,
		LeftTop,
		LeftCenter,
		LeftBottom,
		RightTop,
		RightCenter,
		RightBottom,
		TopLeft,
		TopCenter,
		TopRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public enum SplitFixedPanel
	{
		None,
		Panel1,
		Panel2
	}

	public enum SplitPanelVisibility
	{
		Both,
		Panel1,
		Panel2
	}

	public interface IDXMenuManager
	{
		void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point position);
	}

	public class StandardExMenuManager : IDXMenuManager
	{
		public void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point position)
		{
			menu?.ShowPopup(control, position);
		}
	}

	public class XtraUserControl : UserControl
	{
		private bool m_firstLoaded;

		public XtraUserControl()
		{
			LookAndFeel = new UserLookAndFeel(this);
			Appearance = new AppearanceObject();
		}

		public UserLookAndFeel LookAndFeel { get; }

		public AppearanceObject Appearance { get; }

		protected AppearanceObject DefaultAppearance => new AppearanceObject { BackColor = BackColor };

		protected override void OnLoad(EventArgs e)
		{
			if (!m_firstLoaded)
			{
				m_firstLoaded = true;
				OnFirstLoad();
			}
			base.OnLoad(e);
		}

		protected virtual void OnFirstLoad()
		{
		}
	}

	public class XtraForm : Form
	{
		public XtraForm()
		{
			LookAndFeel = new UserLookAndFeel(this);
			Appearance = new AppearanceObject();
		}

		public UserLookAndFeel LookAndFeel { get; }

		public AppearanceObject Appearance { get; }

		public bool AllowFormSkin { get; set; }

		public bool AllowMdiBar { get; set; }

		private FormIconOptions m_iconOptions;

		public FormIconOptions IconOptions => m_iconOptions ??= new FormIconOptions(this);
	}

	public class XtraScrollableControl : ScrollableControl
	{
		public XtraScrollableControl()
		{
			AutoScroll = true;
			LookAndFeel = new UserLookAndFeel(this);
			Appearance = new AppearanceObject();
		}

		public UserLookAndFeel LookAndFeel { get; }

		public AppearanceObject Appearance { get; }

		public bool FireScrollEventOnMouseWheel { get; set; }
	}

	public partial class LabelControl : Label
	{
		private LabelAutoSizeMode m_autoSizeMode = LabelAutoSizeMode.Default;

		public LabelControl()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += delegate { ApplyAppearance(); };
			LookAndFeel = new UserLookAndFeel(this);
			AutoSize = true;
		}

		public AppearanceObject Appearance { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public bool AllowHtmlString { get; set; }

		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

		public ToolTipController ToolTipController { get; set; }

		public string ToolTip { get; set; }

		public string ToolTipTitle { get; set; }

		public ToolTipIconType ToolTipIconType { get; set; }

		public ImageAlignToText ImageAlignToText { get; set; }

		public LineLocation LineLocation { get; set; }

		public LabelLineOrientation LineOrientation { get; set; }

		public bool LineVisible { get; set; }

		public bool ShowLineShadow { get; set; }

		public Image Image
		{
			get { return base.Image; }
			set { base.Image = value; }
		}

		public LabelAutoSizeMode AutoSizeMode
		{
			get
			{
				return m_autoSizeMode;
			}
			set
			{
				m_autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal || value == LabelAutoSizeMode.SingleLine;
				if (value == LabelAutoSizeMode.Vertical)
				{
					FitHeight();
				}
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (m_autoSizeMode == LabelAutoSizeMode.Vertical)
			{
				FitHeight();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (m_autoSizeMode == LabelAutoSizeMode.Vertical)
			{
				FitHeight();
			}
		}

		private bool m_fitting;

		private void FitHeight()
		{
			if (m_fitting || Width <= 0)
			{
				return;
			}
			m_fitting = true;
			try
			{
				Size size = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
				Height = size.Height + Padding.Vertical;
			}
			finally
			{
				m_fitting = false;
			}
		}

		private void ApplyAppearance()
		{
			if (Appearance.Options.UseFont || Appearance.Font != Control.DefaultFont)
			{
				Font = Appearance.Font;
			}
			if (!Appearance.ForeColor.IsEmpty)
			{
				ForeColor = Appearance.ForeColor;
			}
			if (!Appearance.BackColor.IsEmpty)
			{
				BackColor = Appearance.BackColor;
			}
			if (Appearance.Image != null)
			{
				base.Image = Appearance.Image;
			}
			TextAlign = Appearance.TextOptions.ToContentAlignment();
		}
	}

	public enum LineLocation
	{
		Default,
		Left,
		Right,
		Top,
		Bottom,
		Center,
		Near
	}

	public enum LabelLineOrientation
	{
		Default,
		Horizontal,
		Vertical
	}

	public partial class SimpleButton : Button
	{
		private DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo m_viewInfo;

		public SimpleButton()
		{
			Appearance = new AppearanceObject();
			LookAndFeel = new UserLookAndFeel(this);
			UseVisualStyleBackColor = true;
		}

		protected DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo ViewInfo => m_viewInfo ?? (m_viewInfo = CreateViewInfo());

		protected virtual DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
		{
			return new DevExpress.XtraEditors.ViewInfo.SimpleButtonViewInfo(this);
		}

		public AppearanceObject Appearance { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public DevExpress.XtraEditors.Controls.BorderStyles ButtonStyle { get; set; }

		public bool AllowFocus
		{
			get { return GetStyle(ControlStyles.Selectable); }
			set { SetStyle(ControlStyles.Selectable, value); }
		}

		public string ToolTip { get; set; }

		public ToolTipController ToolTipController { get; set; }

		public ImageLocation ImageLocation { get; set; }

		public ImageAlignToText ImageToTextAlignment { get; set; }

		public object ImageOptions { get; set; }

		public bool ShowFocusRectangle { get; set; } = true;

		public bool AutoWidthInLayoutControl { get; set; }
	}

	public partial class GroupControl : GroupBox
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public GroupControl()
		{
			Appearance = new AppearanceObject();
			AppearanceCaption = new AppearanceObject();
			LookAndFeel = new UserLookAndFeel(this);
		}

		public AppearanceObject Appearance { get; }

		public AppearanceObject AppearanceCaption { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public bool ShowCaption { get; set; } = true;

		public BorderStyles BorderStyle { get; set; }

		public Locations CaptionLocation { get; set; }
	}

	public class PanelControl : Panel
	{
		private BorderStyles m_borderStyle;

		public PanelControl()
		{
			Appearance = new AppearanceObject();
			LookAndFeel = new UserLookAndFeel(this);
		}

		public AppearanceObject Appearance { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public new BorderStyles BorderStyle
		{
			get
			{
				return m_borderStyle;
			}
			set
			{
				m_borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : (value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle);
			}
		}

		public object ContentImage { get; set; }
	}

	public class SplitGroupPanel
	{
		private readonly SplitContainerControl m_owner;
		private readonly bool m_isPanel1;

		internal SplitGroupPanel(SplitContainerControl owner, bool isPanel1)
		{
			m_owner = owner;
			m_isPanel1 = isPanel1;
		}

		public SplitterPanel Panel => m_isPanel1 ? m_owner.SplitterPanel1 : m_owner.SplitterPanel2;

		public Control.ControlCollection Controls => Panel.Controls;

		public string Text
		{
			get { return Panel.Text; }
			set { Panel.Text = value; }
		}

		public string Name
		{
			get { return Panel.Name; }
			set { Panel.Name = value; }
		}

		public int MinSize
		{
			get { return m_isPanel1 ? m_owner.Panel1MinSize : m_owner.Panel2MinSize; }
			set
			{
				if (m_isPanel1)
				{
					m_owner.Panel1MinSize = value;
				}
				else
				{
					m_owner.Panel2MinSize = value;
				}
			}
		}

		public bool ShowCaption { get; set; }

		public void SuspendLayout()
		{
			Panel.SuspendLayout();
		}

		public void ResumeLayout(bool performLayout)
		{
			Panel.ResumeLayout(performLayout);
		}

		public static implicit operator Control(SplitGroupPanel panel)
		{
			return panel?.Panel;
		}
	}

	public class SplitContainerControl : SplitContainer
	{
		public SplitContainerControl()
		{
			Appearance = new AppearanceObject();
			LookAndFeel = new UserLookAndFeel(this);
			Panel1 = new SplitGroupPanel(this, true);
			Panel2 = new SplitGroupPanel(this, false);
		}

		public new SplitGroupPanel Panel1 { get; }

		public new SplitGroupPanel Panel2 { get; }

		internal SplitterPanel SplitterPanel1 => base.Panel1;

		internal SplitterPanel SplitterPanel2 => base.Panel2;

		public AppearanceObject Appearance { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public bool Horizontal
		{
			get { return Orientation == Orientation.Vertical; }
			set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		}

		public new SplitFixedPanel FixedPanel
		{
			get { return (SplitFixedPanel)(int)base.FixedPanel; }
			set { base.FixedPanel = (FixedPanel)(int)value; }
		}

		public int SplitterPosition
		{
			get { return SplitterDistance; }
			set { SplitterDistance = value; }
		}

		public SplitPanelVisibility PanelVisibility
		{
			get
			{
				return Panel1Collapsed ? SplitPanelVisibility.Panel2 : (Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both);
			}
			set
			{
				Panel1Collapsed = value == SplitPanelVisibility.Panel2;
				Panel2Collapsed = value == SplitPanelVisibility.Panel1;
			}
		}

		public bool CollapsePanel { get; set; }

		public bool ShowCaption { get; set; }
	}

	public enum ButtonStyles
	{
		Default,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003,
		NoBorder
	}

	public partial class BaseEdit : Control
	{
		private RepositoryItem m_properties;
		private ErrorProvider m_errorProvider;
		private string m_errorText = string.Empty;
		private Image m_errorIcon;
		private ErrorIconAlignment m_errorIconAlignment = ErrorIconAlignment.MiddleRight;
		private object m_editValue;
		private bool m_settingValue;

		public BaseEdit()
		{
			m_properties = CreateRepositoryItem();
			m_properties.OwnerEdit = this;
			m_properties.PropertiesChanged += OnProperties_PropertiesChanged;
			SetStyle(ControlStyles.Selectable, true);
			Size = new Size(100, 20);
		}

		public event EventHandler EditValueChanged;

		public event ChangingEventHandler EditValueChanging;

		public event ChangingEventHandler EditValueModified;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string EditorTypeName => "BaseEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties => m_properties;

		public IDXMenuManager MenuManager { get; set; }

		public UserLookAndFeel LookAndFeel => Properties.LookAndFeel;

		public bool AutoSizeInLayoutControl { get; set; }

		public string ErrorText
		{
			get
			{
				return m_errorText;
			}
			set
			{
				m_errorText = value ?? string.Empty;
				if (m_errorProvider == null && m_errorText.Length == 0)
				{
					return;
				}
				if (m_errorProvider == null)
				{
					m_errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
					ApplyErrorIcon();
				}
				m_errorProvider.SetError(this, m_errorText);
			}
		}

		public Image ErrorIcon
		{
			get
			{
				return m_errorIcon;
			}
			set
			{
				m_errorIcon = value;
				ApplyErrorIcon();
			}
		}

		public ErrorIconAlignment ErrorIconAlignment
		{
			get
			{
				return m_errorIconAlignment;
			}
			set
			{
				m_errorIconAlignment = value;
				ApplyErrorIcon();
			}
		}

		private void ApplyErrorIcon()
		{
			Bitmap bitmap = m_errorIcon as Bitmap;
			if (m_errorProvider != null && bitmap != null)
			{
				m_errorProvider.Icon = Icon.FromHandle(bitmap.GetHicon());
			}
			m_errorProvider?.SetIconAlignment(this, m_errorIconAlignment);
		}

		public ToolTipController ToolTipController { get; set; }

		public string ToolTip { get; set; }

		public string ToolTipTitle { get; set; }

		public ToolTipIconType ToolTipIconType { get; set; }

		public BorderStyles BorderStyle
		{
			get { return Properties.BorderStyle; }
			set { Properties.BorderStyle = value; }
		}

		public bool IsModified { get; set; }

		public bool IsLoading { get; private set; }

		public bool ReadOnly
		{
			get { return Properties.ReadOnly; }
			set { Properties.ReadOnly = value; OnRepositoryItemChanged(); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object EditValue
		{
			get
			{
				return m_editValue;
			}
			set
			{
				if (m_settingValue || Equals(m_editValue, value))
				{
					return;
				}
				ChangingEventArgs args = new ChangingEventArgs(m_editValue, value);
				OnEditValueChanging(args);
				if (args.Cancel)
				{
					OnEditValueCanceled(m_editValue);
					return;
				}
				m_settingValue = true;
				try
				{
					m_editValue = args.NewValue;
					OnEditValueSet(m_editValue);
				}
				finally
				{
					m_settingValue = false;
				}
				IsModified = true;
				OnEditValueChanged();
			}
		}

		public object OldEditValue { get; private set; }

		public virtual void Reset()
		{
			EditValue = null;
		}

		public void SelectAll()
		{
			if (InnerControl is TextBoxBase textBox)
			{
				textBox.SelectAll();
			}
		}

		public bool DoValidate()
		{
			CancelEventArgs args = new CancelEventArgs();
			OnValidating(args);
			if (!args.Cancel)
			{
				OnValidated(EventArgs.Empty);
			}
			return !args.Cancel;
		}

		public void ShowPopupMenu(DXPopupMenu menu, Point location)
		{
			menu.ShowPopup(this, location);
		}

		protected Control InnerControl { get; private set; }

		protected void SetInnerControl(Control control)
		{
			if (InnerControl != null)
			{
				Controls.Remove(InnerControl);
			}
			InnerControl = control;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				control.Enabled = Enabled;
				control.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
				control.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
				control.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
				control.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
				control.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
				control.Click += delegate(object sender, EventArgs e) { OnClick(e); };
				control.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
				control.GotFocus += delegate(object sender, EventArgs e) { OnGotFocus(e); };
				control.LostFocus += delegate(object sender, EventArgs e) { OnLostFocus(e); };
				control.Enter += delegate(object sender, EventArgs e) { OnEnter(e); };
				control.Leave += delegate(object sender, EventArgs e) { OnLeave(e); };
				Controls.Add(control);
			}
		}

		protected virtual RepositoryItem CreateRepositoryItem()
		{
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			if (info != null)
			{
				return info.CreateRepositoryItem();
			}
			return new RepositoryItem();
		}

		protected virtual void OnEditValueSet(object value)
		{
		}

		protected virtual void OnEditValueCanceled(object value)
		{
			OnEditValueSet(value);
		}

		protected internal void SetEditValueFromInner(object value)
		{
			if (m_settingValue)
			{
				return;
			}
			value = Properties.RaiseParseEditValue(value);
			if (Equals(m_editValue, value))
			{
				return;
			}
			ChangingEventArgs args = new ChangingEventArgs(m_editValue, value);
			OnEditValueChanging(args);
			if (args.Cancel)
			{
				m_settingValue = true;
				try
				{
					OnEditValueCanceled(m_editValue);
				}
				finally
				{
					m_settingValue = false;
				}
				return;
			}
			OldEditValue = m_editValue;
			m_editValue = args.NewValue;
			IsModified = true;
			EditValueModified?.Invoke(this, args);
			OnEditValueChanged();
		}

		protected virtual void OnEditValueChanging(ChangingEventArgs e)
		{
			OnEditValuePreChanging(e);
			if (e.Cancel)
			{
				return;
			}
			Properties.RaiseEditValueChanging(e);
			EditValueChanging?.Invoke(this, e);
		}

		protected virtual void OnEditValuePreChanging(ChangingEventArgs e)
		{
		}

		protected void RaiseEditValueChanged()
		{
			OnEditValueChanged();
		}

		protected virtual void OnEditValueChanged()
		{
			Properties.RaiseEditValueChanged(EventArgs.Empty);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnLoaded()
		{
		}

		protected virtual void OnPropertiesChanged()
		{
			if (InnerControl != null)
			{
				InnerControl.Enabled = Enabled && Properties.Enabled;
				if (!Properties.Appearance.BackColor.IsEmpty)
				{
					InnerControl.BackColor = Properties.Appearance.BackColor;
				}
				if (!Properties.Appearance.ForeColor.IsEmpty)
				{
					InnerControl.ForeColor = Properties.Appearance.ForeColor;
				}
				if (Properties.Appearance.Options.UseFont)
				{
					InnerControl.Font = Properties.Appearance.Font;
				}
			}
		}

		protected virtual void OnProperties_PropertiesChanged(object sender, EventArgs e)
		{
		}

		internal void OnRepositoryItemChanged()
		{
			OnPropertiesChanged();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			IsLoading = true;
			try
			{
				OnLoaded();
			}
			finally
			{
				IsLoading = false;
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (InnerControl != null)
			{
				InnerControl.Enabled = Enabled;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Properties.RaiseClick(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Properties.RaiseDoubleClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			Properties.RaiseKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			Properties.RaiseKeyPress(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			Properties.RaiseValidating(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (InnerControl != null && !InnerControl.Focused)
			{
				InnerControl.Focus();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_properties.PropertiesChanged -= OnProperties_PropertiesChanged;
			}
			base.Dispose(disposing);
		}
	}

	public class TextEdit : BaseEdit
	{
		private readonly TextBox m_textBox;
		private bool m_updatingText;

		public TextEdit()
		{
			m_textBox = CreateTextBox();
			m_textBox.TextChanged += OnInnerTextChanged;
			m_textBox.MouseUp += OnInnerMouseUp;
			SetInnerControl(m_textBox);
			ApplyTextProperties();
		}

		public override string EditorTypeName => "TextEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

		protected TextBox TextBox => m_textBox;

		public override string Text
		{
			get
			{
				return m_textBox != null ? m_textBox.Text : base.Text;
			}
			set
			{
				if (m_textBox != null)
				{
					m_textBox.Text = value;
				}
				else
				{
					base.Text = value;
				}
			}
		}

		public int SelectionStart
		{
			get { return m_textBox.SelectionStart; }
			set { m_textBox.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get { return m_textBox.SelectionLength; }
			set { m_textBox.SelectionLength = value; }
		}

		public string SelectedText
		{
			get { return m_textBox.SelectedText; }
			set { m_textBox.SelectedText = value; }
		}

		public int MaskBoxTextLength => m_textBox.TextLength;

		public void Select(int start, int length)
		{
			m_textBox.Select(start, length);
		}

		public void DeselectAll()
		{
			m_textBox.DeselectAll();
		}

		public void Copy()
		{
			m_textBox.Copy();
		}

		public void Cut()
		{
			m_textBox.Cut();
		}

		public void Paste()
		{
			m_textBox.Paste();
		}

		public void Undo()
		{
			m_textBox.Undo();
		}

		protected virtual TextBox CreateTextBox()
		{
			return new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
		}

		protected override void OnEditValueSet(object value)
		{
			m_updatingText = true;
			try
			{
				m_textBox.Text = Properties.GetDisplayText(Properties.EditFormat.FormatType == FormatType.None ? Properties.DisplayFormat : Properties.EditFormat, value);
			}
			finally
			{
				m_updatingText = false;
			}
			base.OnTextChanged(EventArgs.Empty);
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			ApplyTextProperties();
		}

		private void ApplyTextProperties()
		{
			RepositoryItemTextEdit properties = Properties;
			if (properties == null || m_textBox == null)
			{
				return;
			}
			m_textBox.ReadOnly = properties.ReadOnly || properties.TextEditStyle != TextEditStyles.Standard;
			m_textBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
			m_textBox.UseSystemPasswordChar = properties.UseSystemPasswordChar;
			m_textBox.PasswordChar = properties.PasswordChar;
			m_textBox.CharacterCasing = properties.CharacterCasing;
			m_textBox.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			m_textBox.Visible = properties.TextEditStyle != TextEditStyles.HideTextEditor;
		}

		private void OnInnerTextChanged(object sender, EventArgs e)
		{
			if (m_updatingText)
			{
				return;
			}
			if (Properties.Mask.MaskType != Mask.MaskType.None && !Properties.Mask.IsValid(m_textBox.Text))
			{
				base.OnTextChanged(e);
				return;
			}
			SetEditValueFromInner(m_textBox.Text);
			base.OnTextChanged(e);
		}

		private void OnInnerMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			DXPopupMenu menu = new DXPopupMenu();
			menu.Items.Add(new DXMenuItem("Cut", delegate { Cut(); }) { Enabled = !Properties.ReadOnly });
			menu.Items.Add(new DXMenuItem("Copy", delegate { Copy(); }));
			menu.Items.Add(new DXMenuItem("Paste", delegate { Paste(); }) { Enabled = !Properties.ReadOnly });
			BeforeShowMenuEventArgs args = new BeforeShowMenuEventArgs(menu, e.Location);
			Properties.RaiseBeforeShowMenu(args);
			m_textBox.ContextMenuStrip = null;
			menu.ShowPopup(m_textBox, args.Location);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
		}
	}

	public class ButtonEdit : TextEdit
	{
		private readonly FlowLayoutPanel m_buttonPanel;

		public ButtonEdit()
		{
			m_buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Padding = Padding.Empty, Margin = Padding.Empty };
			Controls.Add(m_buttonPanel);
			m_buttonPanel.BringToFront();
			TextBox.BringToFront();
			BuildButtons();
		}

		public event ButtonPressedEventHandler ButtonClick;

		public event ButtonPressedEventHandler ButtonPressed;

		public override string EditorTypeName => "ButtonEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

		public void PerformClick(EditorButton button)
		{
			OnClickButton(new DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs(null, button, null));
		}

		protected virtual void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
		{
			ButtonPressedEventArgs args = new ButtonPressedEventArgs(buttonInfo.Button);
			ButtonPressed?.Invoke(this, args);
			ButtonClick?.Invoke(this, args);
			Properties.RaiseButtonClick(args);
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			BuildButtons();
		}

		private void BuildButtons()
		{
			if (m_buttonPanel == null || Properties == null)
			{
				return;
			}
			m_buttonPanel.Controls.Clear();
			foreach (EditorButton editorButton in Properties.Buttons)
			{
				if (!editorButton.Visible)
				{
					continue;
				}
				EditorButton current = editorButton;
				Button button = new Button
				{
					Text = editorButton.Image == null ? editorButton.DisplayText : string.Empty,
					Image = editorButton.Image,
					Enabled = editorButton.Enabled && !Properties.ReadOnly,
					Margin = Padding.Empty,
					Width = editorButton.Width > 0 ? editorButton.Width : 20,
					Height = Math.Max(Height, 20),
					Tag = editorButton
				};
				button.Click += delegate { OnClickButton(new DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs(null, current, null)); };
				m_buttonPanel.Controls.Add(button);
			}
		}
	}

	public class PopupBaseEdit : ButtonEdit
	{
		public event EventHandler Popup;

		public event EventHandler Closed;

		public event CancelEventHandler QueryPopUp;

		public bool IsPopupOpen { get; protected set; }

		protected internal DevExpress.XtraEditors.Popup.PopupBaseForm PopupForm { get; protected set; }

		protected virtual DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
		{
			return null;
		}

		protected virtual void OnPopupShown()
		{
		}

		public virtual void ShowPopup()
		{
			CancelEventArgs args = new CancelEventArgs();
			QueryPopUp?.Invoke(this, args);
			if (args.Cancel)
			{
				return;
			}
			IsPopupOpen = true;
			Popup?.Invoke(this, EventArgs.Empty);
		}

		public virtual void ClosePopup()
		{
			if (IsPopupOpen)
			{
				IsPopupOpen = false;
				Closed?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	public class ComboBoxEdit : PopupBaseEdit
	{
		private readonly ComboBox m_comboBox;
		private bool m_syncing;

		public ComboBoxEdit()
		{
			m_comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Dock = DockStyle.Fill };
			m_comboBox.SelectedIndexChanged += OnComboSelectedIndexChanged;
			m_comboBox.TextChanged += OnComboTextChanged;
			m_comboBox.DropDown += delegate { ShowPopup(); };
			m_comboBox.DropDownClosed += delegate { ClosePopup(); };
			SetInnerControl(m_comboBox);
			Controls.Remove(TextBox);
			FillItems();
			Properties.Items.CollectionChanged += delegate { FillItems(); };
		}

		public event EventHandler SelectedIndexChanged;

		public event EventHandler SelectedValueChanged;

		public override string EditorTypeName => "ComboBoxEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

		public override string Text
		{
			get { return m_comboBox != null ? m_comboBox.Text : base.Text; }
			set
			{
				if (m_comboBox != null)
				{
					m_comboBox.Text = value;
				}
				else
				{
					base.Text = value;
				}
			}
		}

		public int SelectedIndex
		{
			get { return m_comboBox.SelectedIndex; }
			set { m_comboBox.SelectedIndex = value; }
		}

		public object SelectedItem
		{
			get { return SelectedIndex >= 0 && SelectedIndex < Properties.Items.Count ? Properties.Items[SelectedIndex] : null; }
			set { SelectedIndex = Properties.Items.IndexOf(value); }
		}

		public override void ShowPopup()
		{
			base.ShowPopup();
			m_comboBox.DroppedDown = true;
		}

		public override void ClosePopup()
		{
			m_comboBox.DroppedDown = false;
			base.ClosePopup();
		}

		protected virtual object GetItemValue(object item)
		{
			return item;
		}

		protected int FindItemIndex(object value)
		{
			for (int i = 0; i < Properties.Items.Count; i++)
			{
				if (Equals(GetItemValue(Properties.Items[i]), value))
				{
					return i;
				}
			}
			return -1;
		}

		protected override void OnEditValueSet(object value)
		{
			m_syncing = true;
			try
			{
				int index = FindItemIndex(value);
				m_comboBox.SelectedIndex = index;
				if (index < 0)
				{
					m_comboBox.Text = Properties.GetDisplayText(value);
				}
			}
			finally
			{
				m_syncing = false;
			}
			OnSelectedIndexChanged();
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			if (m_comboBox != null)
			{
				m_comboBox.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
				m_comboBox.Enabled = Enabled && !Properties.ReadOnly;
				m_comboBox.Sorted = Properties.Sorted;
			}
		}

		protected virtual void OnSelectedIndexChanged()
		{
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged();
		}

		private void FillItems()
		{
			if (m_comboBox == null)
			{
				return;
			}
			object value = EditValue;
			m_syncing = true;
			try
			{
				m_comboBox.BeginUpdate();
				m_comboBox.Items.Clear();
				foreach (object item in Properties.Items)
				{
					m_comboBox.Items.Add(item);
				}
				m_comboBox.EndUpdate();
				m_comboBox.SelectedIndex = FindItemIndex(value);
			}
			finally
			{
				m_syncing = false;
			}
		}

		private void OnComboSelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_syncing)
			{
				return;
			}
			int index = m_comboBox.SelectedIndex;
			if (index >= 0 && index < Properties.Items.Count)
			{
				SetEditValueFromInner(GetItemValue(Properties.Items[index]));
			}
			OnSelectedIndexChanged();
		}

		private void OnComboTextChanged(object sender, EventArgs e)
		{
			if (m_syncing || m_comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
			{
				return;
			}
			if (m_comboBox.SelectedIndex < 0)
			{
				SetEditValueFromInner(m_comboBox.Text);
			}
			base.OnTextChanged(e);
		}
	}

	public class MRUEdit : ComboBoxEdit
	{
		public override string EditorTypeName => "MRUEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)base.Properties;
	}

	public class ImageComboBoxEdit : ComboBoxEdit
	{
		public override string EditorTypeName => "ImageComboBoxEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

		protected override object GetItemValue(object item)
		{
			ImageComboBoxItem comboItem = item as ImageComboBoxItem;
			return comboItem != null ? comboItem.Value : item;
		}
	}

	public class MemoEdit : TextEdit
	{
		public override string EditorTypeName => "MemoEdit";

		public bool UseOptimizedRendering { get; set; }

		public void ScrollToCaret()
		{
			TextBox.ScrollToCaret();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

		public string[] Lines
		{
			get { return TextBox.Lines; }
			set { TextBox.Lines = value; }
		}

		protected override TextBox CreateTextBox()
		{
			TextBox textBox = base.CreateTextBox();
			textBox.Multiline = true;
			textBox.AcceptsReturn = true;
			textBox.ScrollBars = ScrollBars.Vertical;
			textBox.WordWrap = true;
			return textBox;
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			if (TextBox != null && base.Properties is RepositoryItemMemoEdit properties)
			{
				TextBox.ScrollBars = properties.ScrollBars;
				TextBox.WordWrap = properties.WordWrap;
				TextBox.AcceptsReturn = properties.AcceptsReturn;
				TextBox.AcceptsTab = properties.AcceptsTab;
			}
		}
	}

	public partial class SpinEdit : ButtonEdit
	{
		public SpinEdit()
		{
			Properties.Buttons.Clear();
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Plus));
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Minus));
			ButtonClick += OnSpinButtonClick;
			SetInitialEditValue(0m);
		}

		public override string EditorTypeName => "SpinEdit";

		public event EventHandler ValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

		public decimal Value
		{
			get
			{
				object value = EditValue;
				if (value == null)
				{
					return 0m;
				}
				decimal result;
				if (value is string text)
				{
					return decimal.TryParse(text, out result) ? result : 0m;
				}
				return Convert.ToDecimal(value);
			}
			set
			{
				EditValue = Clamp(value);
			}
		}

		private decimal Clamp(decimal value)
		{
			if (Properties.MaxValue > Properties.MinValue)
			{
				value = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, value));
			}
			if (!Properties.IsFloatValue)
			{
				value = Math.Round(value);
			}
			return value;
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnSpinButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (Properties.ReadOnly)
			{
				return;
			}
			if (e.Button.Kind == ButtonPredefines.Plus || e.Button.Kind == ButtonPredefines.SpinUp)
			{
				Value = Value + Properties.Increment;
			}
			else if (e.Button.Kind == ButtonPredefines.Minus || e.Button.Kind == ButtonPredefines.SpinDown)
			{
				Value = Value - Properties.Increment;
			}
		}
	}

	public class TimeEdit : ButtonEdit
	{
		public override string EditorTypeName => "TimeEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;

		public DateTime Time
		{
			get
			{
				object value = EditValue;
				if (value is DateTime dateTime)
				{
					return dateTime;
				}
				DateTime parsed;
				if (value is string text && DateTime.TryParse(text, out parsed))
				{
					return parsed;
				}
				return DateTime.MinValue;
			}
			set
			{
				EditValue = value;
			}
		}

		protected override void OnEditValueSet(object value)
		{
			if (value is DateTime dateTime && !string.IsNullOrEmpty(Properties.Mask.EditMask))
			{
				TextBox.Text = dateTime.ToString(Properties.Mask.EditMask);
				return;
			}
			base.OnEditValueSet(value);
		}
	}

	public class TimeSpanEdit : TextEdit
	{
		public override string EditorTypeName => "TimeSpanEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTimeSpanEdit Properties => (RepositoryItemTimeSpanEdit)base.Properties;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemTimeSpanEdit();
		}

		public TimeSpan TimeSpan
		{
			get
			{
				object value = EditValue;
				if (value is TimeSpan timeSpan)
				{
					return timeSpan;
				}
				TimeSpan parsed;
				if (value is string text && TimeSpan.TryParse(text, out parsed))
				{
					return parsed;
				}
				return TimeSpan.Zero;
			}
			set
			{
				EditValue = value;
			}
		}
	}

	public partial class CheckEdit : BaseEdit
	{
		private readonly CheckBox m_checkBox;
		private bool m_syncing;

		public CheckEdit()
		{
			m_checkBox = new CheckBox { AutoSize = false, UseVisualStyleBackColor = true };
			m_checkBox.CheckStateChanged += OnInnerCheckStateChanged;
			SetInnerControl(m_checkBox);
			m_syncing = true;
			EditValue = false;
			m_syncing = false;
			ApplyCheckProperties();
		}

		public event EventHandler CheckedChanged;

		public event EventHandler CheckStateChanged;

		public override string EditorTypeName => "CheckEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

		public bool Checked
		{
			get { return m_checkBox.Checked; }
			set { m_checkBox.CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public CheckState CheckState
		{
			get { return m_checkBox.CheckState; }
			set { m_checkBox.CheckState = value; }
		}

		public override string Text
		{
			get { return Properties != null ? Properties.Caption : base.Text; }
			set
			{
				if (Properties != null)
				{
					Properties.Caption = value;
				}
				else
				{
					base.Text = value;
				}
			}
		}

		protected override void OnEditValueSet(object value)
		{
			m_syncing = true;
			try
			{
				RepositoryItemCheckEdit properties = Properties;
				if (Equals(value, properties.ValueChecked))
				{
					m_checkBox.CheckState = CheckState.Checked;
				}
				else if (Equals(value, properties.ValueUnchecked) || value == null || !properties.AllowGrayed)
				{
					m_checkBox.CheckState = CheckState.Unchecked;
				}
				else
				{
					m_checkBox.CheckState = CheckState.Indeterminate;
				}
			}
			finally
			{
				m_syncing = false;
			}
			RaiseCheckEvents();
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			ApplyCheckProperties();
		}

		private void ApplyCheckProperties()
		{
			if (m_checkBox == null || Properties == null)
			{
				return;
			}
			m_checkBox.Text = Properties.Caption;
			m_checkBox.ThreeState = Properties.AllowGrayed;
			m_checkBox.AutoCheck = !Properties.ReadOnly;
			m_checkBox.Appearance = Appearance.Normal;
			m_checkBox.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : (Properties.GlyphAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft);
		}

		private void OnInnerCheckStateChanged(object sender, EventArgs e)
		{
			if (m_syncing)
			{
				return;
			}
			RepositoryItemCheckEdit properties = Properties;
			object value = m_checkBox.CheckState == CheckState.Checked ? properties.ValueChecked : (m_checkBox.CheckState == CheckState.Unchecked ? properties.ValueUnchecked : properties.ValueGrayed);
			SetEditValueFromInner(value);
			if (m_checkBox.Checked && properties.CheckStyle == CheckStyles.Radio && properties.RadioGroupIndex >= 0 && Parent != null)
			{
				foreach (Control control in Parent.Controls)
				{
					CheckEdit other = control as CheckEdit;
					if (other != null && other != this && other.Properties.RadioGroupIndex == properties.RadioGroupIndex)
					{
						other.Checked = false;
					}
				}
			}
			RaiseCheckEvents();
		}

		private void RaiseCheckEvents()
		{
			CheckedChanged?.Invoke(this, EventArgs.Empty);
			CheckStateChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseCheckedChanged();
		}
	}

	public class PictureEdit : BaseEdit
	{
		private readonly PictureBox m_pictureBox;

		public PictureEdit()
		{
			m_pictureBox = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
			SetInnerControl(m_pictureBox);
		}

		public override string EditorTypeName => "PictureEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

		public Image Image
		{
			get { return EditValue as Image; }
			set { EditValue = value; }
		}

		protected override void OnEditValueSet(object value)
		{
			m_pictureBox.Image = value as Image;
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			if (m_pictureBox == null)
			{
				return;
			}
			switch (Properties.SizeMode)
			{
				case PictureSizeMode.Stretch:
					m_pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
					break;
				case PictureSizeMode.Clip:
					m_pictureBox.SizeMode = PictureBoxSizeMode.Normal;
					break;
				default:
					m_pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
					break;
			}
		}
	}

	public class RadioGroup : BaseEdit
	{
		private readonly FlowLayoutPanel m_panel;
		private bool m_syncing;

		public RadioGroup()
		{
			m_panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false };
			SetInnerControl(m_panel);
		}

		public event EventHandler SelectedIndexChanged;

		public override string EditorTypeName => "RadioGroup";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

		public int SelectedIndex
		{
			get { return Properties.Items.GetItemIndexByValue(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			BuildItems();
			base.OnHandleCreated(e);
		}

		protected override void OnEditValueSet(object value)
		{
			m_syncing = true;
			try
			{
				int index = Properties.Items.GetItemIndexByValue(value);
				for (int i = 0; i < m_panel.Controls.Count; i++)
				{
					((RadioButton)m_panel.Controls[i]).Checked = i == index;
				}
			}
			finally
			{
				m_syncing = false;
			}
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged();
		}

		private void BuildItems()
		{
			m_panel.Controls.Clear();
			foreach (RadioGroupItem item in Properties.Items)
			{
				RadioGroupItem current = item;
				RadioButton button = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoSize = true, Checked = Equals(item.Value, EditValue) };
				button.CheckedChanged += delegate
				{
					if (!m_syncing && button.Checked)
					{
						SetEditValueFromInner(current.Value);
						SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
						Properties.RaiseSelectedIndexChanged();
					}
				};
				m_panel.Controls.Add(button);
			}
		}
	}

	public class ProgressBarControl : BaseEdit
	{
		private readonly ProgressBar m_progressBar;

		public ProgressBarControl()
		{
			m_progressBar = CreateProgressBar();
			SetInnerControl(m_progressBar);
		}

		public override string EditorTypeName => "ProgressBarControl";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

		protected ProgressBar ProgressBar => m_progressBar;

		public int Position
		{
			get { return m_progressBar.Value; }
			set { EditValue = value; }
		}

		public void Increment(int value)
		{
			Position = Math.Min(Properties.Maximum, Position + value);
		}

		public void PerformStep()
		{
			Increment(Properties.Step);
		}

		public void ResetProgress()
		{
			Position = Properties.Minimum;
		}

		protected virtual ProgressBar CreateProgressBar()
		{
			return new ProgressBar();
		}

		protected override void OnEditValueSet(object value)
		{
			int position = value == null ? Properties.Minimum : Convert.ToInt32(value);
			m_progressBar.Minimum = Properties.Minimum;
			m_progressBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
			m_progressBar.Value = Math.Max(m_progressBar.Minimum, Math.Min(m_progressBar.Maximum, position));
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			if (m_progressBar != null && base.Properties is RepositoryItemProgressBar properties)
			{
				m_progressBar.Minimum = properties.Minimum;
				m_progressBar.Maximum = Math.Max(properties.Minimum, properties.Maximum);
				m_progressBar.Step = properties.Step;
			}
		}
	}

	public class MarqueeProgressBarControl : BaseEdit
	{
		private readonly ProgressBar m_progressBar;

		public MarqueeProgressBarControl()
		{
			m_progressBar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 100 };
			SetInnerControl(m_progressBar);
		}

		public override string EditorTypeName => "MarqueeProgressBarControl";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			if (m_progressBar != null && base.Properties is RepositoryItemMarqueeProgressBar properties)
			{
				m_progressBar.Style = properties.Stopped ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
				m_progressBar.MarqueeAnimationSpeed = properties.Stopped ? 0 : properties.MarqueeAnimationSpeed;
			}
		}
	}

	public partial class HyperLinkEdit : ButtonEdit
	{
		public override string EditorTypeName => "HyperLinkEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
	}

	public static class XtraMessageBox
	{
		public static DialogResult Show(string text)
		{
			return MessageBox.Show(text);
		}

		public static DialogResult Show(string text, string caption)
		{
			return MessageBox.Show(text, caption);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}
	}
}

namespace DevExpress.XtraSplashScreen
{
	public enum ShowMode
	{
		Image,
		Form
	}

	public class SplashScreen : DevExpress.XtraEditors.XtraForm
	{
		private System.Drawing.Image m_splashImage;

		public ShowMode ShowMode { get; set; }

		public System.Drawing.Image SplashImage
		{
			get
			{
				return m_splashImage;
			}
			set
			{
				m_splashImage = value;
				BackgroundImage = value;
				BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
				if (value != null)
				{
					ClientSize = value.Size;
				}
			}
		}

		public SplashScreen()
		{
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
		}

		public virtual void ProcessCommand(Enum cmd, object arg)
		{
		}
	}
	public partial class SplashScreenManager : System.ComponentModel.Component
	{
		private static System.Windows.Forms.Form s_defaultWaitForm;

		private System.Windows.Forms.Form m_splashForm;

		public SplashScreenManager(System.Windows.Forms.Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
		{
			m_splashForm = (System.Windows.Forms.Form)Activator.CreateInstance(splashFormType);
			m_splashForm.Show();
			parentForm.Shown += delegate
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer
				{
					Interval = Math.Max(1, ClosingDelay)
				};
				timer.Tick += delegate
				{
					timer.Dispose();
					m_splashForm.Close();
					m_splashForm.Dispose();
				};
				timer.Start();
			};
		}

		public int ClosingDelay { get; set; }

		public static void ShowDefaultWaitForm(string caption, string description)
		{
			CloseDefaultSplashScreen();
			System.Windows.Forms.Form form = new System.Windows.Forms.Form
			{
				Text = caption,
				FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow,
				StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen,
				ShowInTaskbar = false,
				TopMost = true,
				ControlBox = false,
				ClientSize = new System.Drawing.Size(260, 60)
			};
			form.Controls.Add(new System.Windows.Forms.Label
			{
				Text = description,
				Dock = System.Windows.Forms.DockStyle.Fill,
				TextAlign = System.Drawing.ContentAlignment.MiddleCenter
			});
			s_defaultWaitForm = form;
			form.Show();
			form.Refresh();
		}

		public static void CloseDefaultSplashScreen()
		{
			System.Windows.Forms.Form form = s_defaultWaitForm;
			s_defaultWaitForm = null;
			if (form != null)
			{
				form.Close();
				form.Dispose();
			}
		}
	}
}
