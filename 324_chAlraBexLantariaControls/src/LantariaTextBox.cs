using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.Validators;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ImageList = System.Windows.Forms.ImageList;
using Label = System.Windows.Forms.Label;
using UserControl = System.Windows.Forms.UserControl;

namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// Class which represents the LantariaTextBox user control
	/// </summary>
	[ToolboxItem(true)]
	public class LantariaTextBox : UserControl, IBindable
	{
		#region Private variables

		/// <summary>
		/// Hosts m_lblMessage under the main box; shown on click or failed validation, closed on
		/// key down and lost focus.
		/// </summary>
		private readonly NPopup m_informationPopup;

		/// <summary>
		/// Hides the navigation button 200 ms after the pointer or focus leaves; mouse enter stops
		/// it so the button can be reached.
		/// </summary>
		private readonly Timer m_hideTimer;
		/// <summary>
		/// Toggles the warning icon every 250 ms while validation fails.
		/// </summary>
		private readonly Timer m_blinkingTimer;

		private bool m_showNavigation;

		private bool m_isForwardNavigation;
		private bool m_fieldReadOnly;

		private bool m_readonly;

		private string m_navigationName;
		private readonly Label m_lblMessage;

		private bool m_enable = true;
		private IList<IRule> m_compareRules = new List<IRule>();

		#endregion

		#region Public events

		/// <summary>
		/// This event is raised when the navigation button is clicked
		/// </summary>
		public event EventHandler<EventArgs> NavigationClick;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor of LantariaTextBox class
		/// </summary>
		public LantariaTextBox()
		{
			InitializeComponent();
			InitializeMainBox();

			// Created after InitializeComponent and InitializeMainBox, so the designer controls
			// exist before handlers are attached.
			m_hideTimer = new Timer { Interval = 200 };
			m_hideTimer.Tick += OnHideTimerTick;

			m_blinkingTimer = new Timer() { Interval = 250 };
			m_blinkingTimer.Tick += OnBlinkingTimerTick;

			m_btnNavigation.MouseEnter += OnNavigationMouseEnter;
			m_btnNavigation.MouseLeave += OnNavigationMouseLeave;
			m_btnNavigation.Click += OnNavigationClick;

			m_lblMessage = new Label { Dock = DockStyle.Fill, BackColor = Color.Transparent };
			// Width follows the main box as measured now; a later resize does not change it.
			m_informationPopup = new NPopup()
				{
					Size = new NSize(m_txtMainBox.Width, 100),
					SizeStyle = PopupSizeStyle.ToContent,
					Padding = new NPadding(4),
					HostedControl = m_lblMessage,
					PlacementTarget = m_txtMainBox,
					TopMost = true
				};
		}

		#endregion

		#region Properties

		/// <summary>
		/// Get or set the main box
		/// </summary>
		public DevExpress.XtraEditors.TextEdit MainBox
		{
			get { return m_txtMainBox; }
			set { m_txtMainBox = value; }
		}

		/// <summary>
		/// Get or set the ReadOnly property
		/// </summary>
		[Category("Specific Properties")]
		public bool ReadOnly
		{
			get { return m_readonly; }
			set
			{
				m_readonly = value;
				// Shares Properties.ReadOnly with FieldReadOnly; the editor is read-only while
				// either flag is set.
				m_txtMainBox.Properties.ReadOnly = m_readonly || m_fieldReadOnly;
				UpdateMainBoxEnableState();
				UpdateMainBoxReadonlyState();
			}
		}

		/// <summary>
		/// Get or set the FieldReadOnly property
		/// </summary>
		[Category("Specific Properties")]
		public bool FieldReadOnly
		{
			get { return m_fieldReadOnly; }
			set
			{
				m_fieldReadOnly = value;
				// Same editor flag as ReadOnly; the editor is read-only while either flag is set.
				m_txtMainBox.Properties.ReadOnly = m_readonly || m_fieldReadOnly;
				UpdateMainBoxEnableState();
				UpdateMainBoxReadonlyState();
			}
		}

		/// <summary>
		/// Get or set the UseDefaultLookAndFeel property
		/// </summary>
		[Category("Specific Properties")]
		public bool UseDefaultLookAndFeel
		{
			get { return m_txtMainBox.LookAndFeel.UseDefaultLookAndFeel; }
			set { m_txtMainBox.LookAndFeel.UseDefaultLookAndFeel = value; }
		}

		/// <summary>
		/// Get or set the InformationMessage property
		/// </summary>
		[Category("Specific Properties")]
		public string InformationMessage
		{
			get { return m_lblMessage.Text; }
			set { m_lblMessage.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text
		/// </summary>
		[Category("Specific Properties")]
		[DefaultValue("")]
		public virtual string Text
		{
			get { return m_txtMainBox.Text; }
			set { m_txtMainBox.Text = value; }
		}

		/// <summary>
		/// Get or set the NavigationName
		/// </summary>
		[Category("Specific Properties")]
		public string NavigationName
		{
			get { return m_navigationName; }
			set { m_navigationName = value; }
		}

		/// <summary>
		/// Get or set the ShowNavigation property
		/// </summary>
		[Category("Specific Properties")]
		public bool ShowNavigation
		{
			get { return m_showNavigation; }
			set { m_showNavigation = value; }
		}

		/// <summary>
		/// Get or set the IsForwardNavigation property
		/// </summary>
		[Category("Specific Properties")]
		public bool IsForwardNavigation
		{
			get { return m_isForwardNavigation; }
			set
			{
				m_isForwardNavigation = value;
				// Image 0 is used for forward navigation and image 1 otherwise.
				m_btnNavigation.ImageIndex = m_isForwardNavigation ? 0 : 1;
			}
		}

		/// <summary>
		/// Get or set the enable state of the LantariaTextBox
		/// </summary>
		[DefaultValue("True")]
		public new bool Enabled
		{
			get { return m_enable; }
			set
			{
				// Hides Control.Enabled; base Enabled on this control itself is never changed,
				// only its child controls.
				m_enable = value;
				UpdateMainBoxEnableState();
				foreach (Control ctl in Controls)
					ctl.Enabled = value;
				// Runs after children are updated; it does nothing while disabled, so TabStop and
				// lock state stay as they were.
				UpdateMainBoxReadonlyState();
			}
		}

		/// <summary>
		/// Determines wether the IsPassword property of the text box is true
		/// </summary>
		public Boolean UseSystemPasswordChar
		{
			get
			{
				return m_txtMainBox.Properties.UseSystemPasswordChar;
			}
			set
			{
				m_txtMainBox.Properties.UseSystemPasswordChar = value;
			}
		}

		/// <summary>
		/// Defines the rules used for value validation
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList<IRule> CompareRules
		{
			// Every rule runs on validation; an empty list always passes. Dispose clears this
			// list, including one handed in by a caller.
			get { return m_compareRules; }
			set { m_compareRules = value; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Makes the navigation
		/// </summary>
		public void Navigate()
		{
			m_txtMainBox.Focus();
			ShowNavigationButton();
		}

		/// <summary>
		/// Determines wether the Text property has changed
		/// </summary>
		/// <returns>The text value of the LantariaTextBox class</returns>
		public virtual object GetTextBoxValue()
		{
			return Text;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Perfoms the desired operation when a key is pressed
		/// </summary>
		protected virtual bool ProcessKeyPress(KeyPressEventArgs e)
		{
			return true;
		}

		/// <summary>
		/// Raises the <see cref="Control.Validating"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			// Raised after every validation of this control, even when the rules cancel it, so the
			// bound value receives the current text.
			ValueChanged?.Invoke(this, new BindableValueChangedArgs(GetTextBoxValue()));
		}

		/// <summary>
		/// Initializes the main box text box
		/// </summary>
		protected virtual void InitializeMainBox(bool fullInitialize = false)
		{
			// The full path re-adds the editor to column 2 of the layout, for when the main box
			// has been replaced.
			if (fullInitialize)
			{
				this.m_pnlMain.Controls.Add(m_txtMainBox, 2, 0);
				
				this.m_txtMainBox.Dock = System.Windows.Forms.DockStyle.Fill;
				this.m_txtMainBox.Location = new System.Drawing.Point(22, 0);
				this.m_txtMainBox.Margin = new System.Windows.Forms.Padding(0);
				this.m_txtMainBox.Name = ResourceStrings.Get(32628);
				this.m_txtMainBox.Size = new System.Drawing.Size(158, 20);
				this.m_txtMainBox.TabIndex = 3;
			}
			// Handlers are attached on each call, so calling this again on the same editor
			// subscribes them twice.
			m_txtMainBox.Click += OnTextBoxClick;
			m_txtMainBox.AutoSize = false;
			m_txtMainBox.LostFocus += OnMainBoxLostFocus;
			m_txtMainBox.MouseEnter += OnMainBoxMouseEnter;
			m_txtMainBox.MouseLeave += OnMainBoxMouseLeave;
			m_txtMainBox.Validating += OnMainBoxValidating;
			m_txtMainBox.KeyDown += OnMainBoxKeyDown;
			m_txtMainBox.KeyPress += OnMainBoxKeyPress;
			m_txtMainBox.TextChanged += OnMainBoxTextChanged;
		}

		#region Toolbox behavior

		/// <summary>
		/// Updates the enable state of the main box
		/// </summary>
		private void UpdateMainBoxEnableState()
		{
		}

		/// <summary>
		/// Updates the readonly state of the main box
		/// </summary>
		private void UpdateMainBoxReadonlyState()
		{
			if (!m_enable)
				return;

			// Either read-only flag removes the control from tab order.
			if (m_readonly ||
				m_fieldReadOnly)
			{
				TabStop = false;
			}
			else
			{
				TabStop = true;
			}

			if (m_fieldReadOnly)
			{
				m_btnLock.Visible = true;
				m_pnlMain.ColumnStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
				// Column 0 holds the lock icon; a fixed 10 pixels keeps it visible, while AutoSize
				// collapses the hidden icon.
				m_pnlMain.ColumnStyles[0].Width = 10;
			}
			else
			{
				m_btnLock.Visible = false;
				m_pnlMain.ColumnStyles[0].SizeType = System.Windows.Forms.SizeType.AutoSize;
			}
		}
		#endregion Toolbox behavior

		/// <summary>
		/// This method shows the navigation button
		/// </summary>
		private void ShowNavigationButton()
		{
			if (ShowNavigation)
				m_btnNavigation.Visible = true;
		}

		/// <summary>
		/// This method shows the information popup
		/// </summary>
		private void DisplayInformationPopup()
		{
			// An empty message never opens the popup here; validation failure opens it regardless.
			if (InformationMessage != string.Empty)
				m_informationPopup.Display();
		}

		#endregion

		#region Events handling

		/// <summary>
		/// Handles the Validated event of the Main TextBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var valid = true;
			foreach (var rule in CompareRules)
			{
				// &= runs every rule even after one fails, so each rule's side effects still
				// happen.
				valid &= rule.Validate(this);
			}

			// Cancelling keeps focus in the editor until the rules pass.
			e.Cancel = !valid;

			//manage the behavior of the icon consistent
			if (e.Cancel)
			{
				m_btnConsistentIcon.Visible = true;
				
				m_pnlMain.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
				// Column 1 holds the warning icon; 20 pixels keeps room while the blink hides it.
				m_pnlMain.ColumnStyles[1].Width = 20;
				
				m_blinkingTimer.Start();
				// Shown on failure even when InformationMessage is empty.
				m_informationPopup.Display();
			}
			else
			{
				m_pnlMain.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.AutoSize;
				m_btnConsistentIcon.Visible = false;
				// The icon is hidden before stopping so a blink cannot leave it showing.
				m_blinkingTimer.Stop();
			}
		}

		/// <summary>
		/// Manages the lost focus event of m_txtMainBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxLostFocus(object sender, EventArgs e)
		{
			m_hideTimer.Start();
			m_informationPopup.Close();
		}

		/// <summary>
		/// Event to manage when the main box is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTextBoxClick(object sender, EventArgs e)
		{
			if (IsForwardNavigation)
				ShowNavigationButton();

			DisplayInformationPopup();
		}

		/// <summary>
		/// Manages the key press event of m_txtMainBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			ProcessKeyPress(e);
		}

		/// <summary>
		/// Handles the key down event for m_txtMainBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxKeyDown(object sender, KeyEventArgs e)
		{
			m_informationPopup.Close();
		}

		/// <summary>
		/// Manages the mouse enter event for the main box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxMouseEnter(object sender, EventArgs e)
		{
			m_hideTimer.Stop();
			if (IsForwardNavigation)
			{
				ShowNavigationButton();
			}
		}

		/// <summary>
		/// Handles the Mouse Leave event of the m_txtMainBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxMouseLeave(object sender, EventArgs e)
		{
			// A focused editor keeps the navigation button; losing focus starts the hide timer
			// instead.
			if (!m_txtMainBox.Focused)
			{
				m_hideTimer.Start();
			}
		}

		/// <summary>
		/// Manages the TextChanged event of the m_txtMainBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMainBoxTextChanged(object sender, EventArgs e)
		{
			OnTextChanged(e);
		}

		/// <summary>
		/// Manages the mouse enter event of the navigation button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNavigationMouseEnter(object sender, EventArgs e)
		{
			m_hideTimer.Stop();
		}

		/// <summary>
		/// Manages the mouse leave event of the navigation button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNavigationMouseLeave(object sender, EventArgs e)
		{
			if (!m_txtMainBox.Focused)
			{
				m_hideTimer.Start();
			}
		}

		/// <summary>
		/// Manages the click event of the navigation button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNavigationClick(object sender, EventArgs e)
		{
			NavigationClick?.Invoke(this, e);
		}

		/// <summary>
		/// Called the navigation hiding
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnHideTimerTick(object sender, EventArgs e)
		{
			// One-shot: stopped on the first tick so the button is hidden once.
			m_hideTimer.Stop();
			m_btnNavigation.Visible = false;
		}

		/// <summary>
		/// Manage the blinking timer tick event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBlinkingTimerTick(object sender, EventArgs e)
		{
			var showIcon = m_btnConsistentIcon.Visible;
			// Each tick inverts visibility, giving a 500 ms blink cycle.
			m_btnConsistentIcon.Visible = !showIcon;
		}

		#endregion

		/// <summary>
		/// Provides binding capabilities to the textbox.
		/// </summary>
		public event BindableValueChangedHandler ValueChanged;

		object IBindable.Value
		{
			set
			{
				// Null binds as empty text; other values use ToString.
				Text = value != null ? value.ToString() : string.Empty;
			}
		}

		void IBindable.NotifyType(Type type)
		{
			// This control can bind to all types
		}

		void IBindable.OnUnbind()
		{
			// Unbinding clears the visible text.
			Text = "";
		}

		#region Clean-up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are removed before the timers and popup are disposed so no tick or event
			// reaches a disposed part.
			if (m_txtMainBox != null)
			{
				m_txtMainBox.LostFocus -= OnMainBoxLostFocus;
				m_txtMainBox.MouseEnter -= OnMainBoxMouseEnter;
				m_txtMainBox.MouseLeave -= OnMainBoxMouseLeave;
				m_txtMainBox.Validating -= OnMainBoxValidating;
				m_txtMainBox.KeyDown -= OnMainBoxKeyDown;
				m_txtMainBox.KeyPress -= OnMainBoxKeyPress;
				m_txtMainBox.TextChanged -= OnMainBoxTextChanged;
			}

			if (m_hideTimer != null)
			{
				m_hideTimer.Enabled = false;
				m_hideTimer.Tick -= OnHideTimerTick;
				m_hideTimer.Dispose();
			}

			if (m_blinkingTimer != null)
			{
				m_blinkingTimer.Enabled = false;
				m_blinkingTimer.Tick -= OnBlinkingTimerTick;
				m_blinkingTimer.Dispose();
			}

			if (m_btnNavigation != null)
			{
				m_btnNavigation.MouseEnter -= OnNavigationMouseEnter;
				m_btnNavigation.MouseLeave -= OnNavigationMouseLeave;
				m_btnNavigation.Click -= OnNavigationClick;
			}

			if (m_informationPopup != null)
			{
				// The label and editor are detached first so disposing the popup does not dispose
				// them.
				m_informationPopup.HostedControl = null;
				m_informationPopup.PlacementTarget = null;
				m_informationPopup?.Close();
				m_informationPopup.Dispose();
			}

			m_compareRules?.Clear();

			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaTextBox));
			this.m_pnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnLock = new System.Windows.Forms.Button();
			this.m_btnNavigation = new NButton();
			this.m_imageList = new ImageList(this.components);
			this.m_btnConsistentIcon = new System.Windows.Forms.Button();
			this.m_txtMainBox = new DevExpress.XtraEditors.TextEdit();
			this.m_pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_txtMainBox.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_pnlMain
			// 
			this.m_pnlMain.ColumnCount = 4;
			this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_pnlMain.Controls.Add(this.m_btnLock, 0, 0);
			this.m_pnlMain.Controls.Add(this.m_btnNavigation, 3, 0);
			this.m_pnlMain.Controls.Add(this.m_btnConsistentIcon, 1, 0);
			this.m_pnlMain.Controls.Add(this.m_txtMainBox, 2, 0);
			this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
			this.m_pnlMain.Margin = new System.Windows.Forms.Padding(0);
			this.m_pnlMain.Name = ResourceStrings.Get(32468);
			this.m_pnlMain.RowCount = 1;
			this.m_pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_pnlMain.Size = new System.Drawing.Size(200, 18);
			this.m_pnlMain.TabIndex = 0;
			// 
			// m_btnLock
			// 
			this.m_btnLock.BackgroundImage = global::ch.AlraBex.Lantaria.Controls.Properties.Resources.SLock;
			this.m_btnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_btnLock.FlatAppearance.BorderSize = 0;
			this.m_btnLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.m_btnLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.m_btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btnLock.Location = new System.Drawing.Point(0, 0);
			this.m_btnLock.Margin = new System.Windows.Forms.Padding(0);
			this.m_btnLock.Name = ResourceStrings.Get(32501);
			this.m_btnLock.Size = new System.Drawing.Size(6, 18);
			this.m_btnLock.TabIndex = 0;
			this.m_btnLock.TabStop = false;
			this.m_btnLock.Visible = false;
			// 
			// m_btnNavigation
			// 
			this.m_btnNavigation.Border.Style = Nevron.UI.BorderStyle3D.Flat;
			this.m_btnNavigation.ButtonProperties.BorderOffset = 0;
			this.m_btnNavigation.ButtonProperties.ShowFocusRect = false;
			this.m_btnNavigation.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_btnNavigation.ImageIndex = 0;
			this.m_btnNavigation.ImageList = this.m_imageList;
			this.m_btnNavigation.Location = new System.Drawing.Point(182, 0);
			this.m_btnNavigation.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.m_btnNavigation.Name = ResourceStrings.Get(32399);
			this.m_btnNavigation.Size = new System.Drawing.Size(18, 18);
			this.m_btnNavigation.TabIndex = 2;
			this.m_btnNavigation.TabStop = false;
			this.m_btnNavigation.UseVisualStyleBackColor = true;
			this.m_btnNavigation.Visible = false;
			// 
			// m_imageList
			// 
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.Get(32415))));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName(0, ResourceStrings.Get(32438));
			this.m_imageList.Images.SetKeyName(1, ResourceStrings.Get(32322));
			this.m_imageList.Images.SetKeyName(2, ResourceStrings.Get(32350));
			this.m_imageList.Images.SetKeyName(3, ResourceStrings.Get(31298));
			// 
			// m_btnConsistentIcon
			// 
			this.m_btnConsistentIcon.BackgroundImage = global::ch.AlraBex.Lantaria.Controls.Properties.Resources.WarningHS;
			this.m_btnConsistentIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.m_btnConsistentIcon.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_btnConsistentIcon.FlatAppearance.BorderSize = 0;
			this.m_btnConsistentIcon.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.m_btnConsistentIcon.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.m_btnConsistentIcon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btnConsistentIcon.Location = new System.Drawing.Point(6, 0);
			this.m_btnConsistentIcon.Margin = new System.Windows.Forms.Padding(0);
			this.m_btnConsistentIcon.Name = ResourceStrings.Get(27334);
			this.m_btnConsistentIcon.Size = new System.Drawing.Size(16, 18);
			this.m_btnConsistentIcon.TabIndex = 1;
			this.m_btnConsistentIcon.TabStop = false;
			this.m_btnConsistentIcon.Visible = false;
			// 
			// m_txtMainBox
			// 
			this.m_txtMainBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtMainBox.Location = new System.Drawing.Point(22, 0);
			this.m_txtMainBox.Margin = new System.Windows.Forms.Padding(0);
			this.m_txtMainBox.Name = ResourceStrings.Get(27360);
			this.m_txtMainBox.Size = new System.Drawing.Size(158, 20);
			this.m_txtMainBox.TabIndex = 3;
			// 
			// LantariaTextBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_pnlMain);
			this.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.Name = ResourceStrings.Get(27391);
			this.Size = new System.Drawing.Size(200, 18);
			this.m_pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_txtMainBox.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel m_pnlMain;
		private System.Windows.Forms.Button m_btnConsistentIcon;
		private ImageList m_imageList;
		private NButton m_btnNavigation;
		private DevExpress.XtraEditors.TextEdit m_txtMainBox;
		private System.Windows.Forms.Button m_btnLock;
		#endregion
	}
}
