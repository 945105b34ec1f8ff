/*
 * Runtime mimic component that wraps a borderless, read-only WinForms TextBox and exposes its
 * colours, text, alignment and wrapping as user properties. FillColor and OutlineColor read and
 * write the inner box's BackColor and ForeColor. Colour changes on the inner box are turned into
 * property-change notifications. A MimicTextBoxTypeDescriptor created in the constructor decides
 * which properties users see, and TextBoxToolDesigner attaches at design time to let the text be
 * edited by double-click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.TextBox
{
	[Serializable]
	[Designer(typeof(TextBoxToolDesigner))]
	public class MimicTextBoxControl : BaseMimicComponent
	{
		/// <summary>
		/// Created once per control in the constructor and returned by CustomTypeDescriptor.
		/// </summary>
		private readonly ICustomTypeDescriptor m_typeDescriptor;
		private IContainer components;
		private System.Windows.Forms.TextBox m_editingTextBox;

		[MimicUserProperty("MimicMaximumSize")]
		[Category("Layout")]
		public override Size MaximumSize
		{
			get { return base.MaximumSize; }
			set { base.MaximumSize = value; }
		}

		[MimicUserProperty("MimicMinimumSize")]
		[Category("Layout")]
		public override Size MinimumSize
		{
			get { return base.MinimumSize; }
			set { base.MinimumSize = value; }
		}

		public override string ComponentName
		{
			get { return Properties.Resources.MimicTextBoxToolLabel; }
		}

		public System.Windows.Forms.TextBox EditingTextBox
		{
			get { return m_editingTextBox; }
			set { m_editingTextBox = value; }
		}

		[MimicUserProperty("MimicTextBoxBackgroundColor")]
		[Category("Appearance")]
		[Editor(typeof (ColorPropertyEditor), typeof (UITypeEditor))]
		public override Color FillColor
		{
			// The background colour lives only on the inner box, so this property has no storage
			// of its own.
			get { return m_editingTextBox.BackColor; }
			set { m_editingTextBox.BackColor = value; }
		}

		[MimicUserProperty("MimicTextBoxFontColor")]
		[Category("Appearance")]
		[Editor(typeof (ColorPropertyEditor), typeof (UITypeEditor))]
		public override Color OutlineColor
		{
			// The font colour is stored as the inner box's ForeColor.
			get { return m_editingTextBox.ForeColor; }
			set
			{
				m_editingTextBox.ForeColor = value;
				m_editingTextBox.BackColor = m_editingTextBox.BackColor;
			}
		}

		[MimicUserProperty("MimicTextBoxTextProperty")]
		[DefaultValue(typeof (string), "MimicTextBoxDefaultText")]
		[Category("Appearance")]
		public string EditingText
		{
			get { return m_editingTextBox.Text; }
			set { m_editingTextBox.Text = value; }
		}

		[MimicUserProperty("MimicTextBoxTextAlign")]
		[Category("Appearance")]
		public HorizontalAlignment TextAlign
		{
			get { return m_editingTextBox.TextAlign; }
			set { m_editingTextBox.TextAlign = value; }
		}

		[MimicUserProperty("MimicTextBoxWrapText")]
		[Category("Behavior")]
		public bool WrapText
		{
			get { return m_editingTextBox.WordWrap; }
			set { m_editingTextBox.WordWrap = value; }
		}

		public override ICustomTypeDescriptor CustomTypeDescriptor
		{
			get { return m_typeDescriptor; }
		}

		public override bool IsOutlineColorSupported
		{
			get { return true; }
		}

		public override bool IsFillColorSupported
		{
			get { return true; }
		}

		public MimicTextBoxControl()
		{
			// The Id is assigned before the child controls are built, so every instance gets a
			// fresh value from Utils.GetUniqueLongId.
			Id = Lantaria.Utils.GetUniqueLongId();
			InitializeComponent();
			m_editingTextBox.BorderStyle = BorderStyle.None;
			m_typeDescriptor = new MimicTextBoxTypeDescriptor(this);

			// ReadOnly stops typing in the box. Code can still set Text, as the designer's
			// double-click popup and EditingText both do.
			m_editingTextBox.ReadOnly = true;
			EditingText = Properties.Resources.MimicTextBoxControlYourTextHere;

			// These handlers fire however the inner colours change, whether through these
			// properties or directly on EditingTextBox, so listeners are told of either path.
			m_editingTextBox.ForeColorChanged += (a, b) => NotifyPropertyChange(c => c.OutlineColor);
			m_editingTextBox.BackColorChanged += (a, b) => NotifyPropertyChange(c => c.FillColor);

			// Double buffering and painting everything in WM_PAINT reduce flicker when the control
			// redraws.
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The second argument is a lambda that returns true for every input.
			PrepareNavigationEvents(PostNavigationMessages, c => true);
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof (MimicTextBoxControl));
			this.AutoScaleMode = AutoScaleMode.None;
			this.m_editingTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_editingTextBox
			// 
			resources.ApplyResources(this.m_editingTextBox, "m_editingTextBox");
			this.m_editingTextBox.Name = "m_editingTextBox";
			this.m_editingTextBox.TabStop = false;
			// 
			// MimicTextBoxControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_editingTextBox);
			this.TabStop = false;
			this.ResumeLayout(false);
		}
	}
}
