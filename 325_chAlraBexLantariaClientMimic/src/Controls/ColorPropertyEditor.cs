/*
 * Lets a property grid edit a Color: EditValue gets the Windows Forms editor service from the
 * provider and opens a ColorPropertyEditorForm seeded with the current color. It returns the
 * form's ResultValue only when the dialog ends with OK. The form loads the seeded color into its
 * picker and copies the picker's color back only on OK. PaintValue draws the value as a swatch.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Old;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class ColorPropertyEditor : System.Drawing.Design.UITypeEditor
    {
        private object m_value;
        private IWindowsFormsEditorService m_editorService;

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // save the value
            //
            m_value = value;

            // Show the editor form
            if (provider != null)
            {
                // Without this service no form is shown and the incoming value is returned
                // unchanged.
                m_editorService = provider.GetService(
                    typeof (IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }
            if (m_editorService != null)
            {
                ColorPropertyEditorForm colorEditor = new ColorPropertyEditorForm((Color) value);

                // Any result other than OK keeps m_value as the value passed in, so the property
                // stays as it was.
                if (m_editorService.ShowDialog(colorEditor) == DialogResult.OK)
                {
                    m_value = colorEditor.ResultValue;
                }
            }
            return m_value;
        }

        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            if (e.Value != null)
            {
                // Fills the whole rectangle the grid passes in; a null value leaves it unpainted.
                e.Graphics.FillRectangle(new SolidBrush((Color)e.Value), e.Bounds);
            }
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Returning true is what makes the grid call PaintValue.
            return true;
        }
    }


    public class ColorPropertyEditorForm : LantariaForm
    {
        private Color m_editedValue;
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NButton m_btnCancel;
        private Nevron.UI.WinForm.Controls.NButton m_btnOK;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.Label m_label;
        private Nevron.UI.WinForm.Controls.NColorPicker m_colorPicker;

        public ColorPropertyEditorForm()
        {
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;

            Load += OnColorPropertyEditorFormLoad;
        }

        public ColorPropertyEditorForm(Color value)
            : this()
        {
            // Set after this() has wired the Load handler but before the form is shown, so the
            // Load handler sees this color.
            m_editedValue = value;
        }

        public Color ResultValue
        {
            get { return m_editedValue; }
            set { m_editedValue = value; }
        }

        void OnColorPropertyEditorFormLoad(object sender, EventArgs e)
        {
            this.m_colorPicker.Color = m_editedValue;
            this.m_colorPicker.CanEditAlpha = false;

            // RemoveAt(1) twice drops the second and third pages: after the first removal the
            // former third page shifts to index 1.
            foreach (object child in m_colorPicker.Controls)
            {
                Nevron.UI.WinForm.Controls.NTabControl tabControl = child as Nevron.UI.WinForm.Controls.NTabControl;
                if (tabControl != null)
                {
                    //remove ISE section
                    tabControl.TabPages.RemoveAt(1);

                    //remove Recent section
                    tabControl.TabPages.RemoveAt(1);
                }
            }
        }

        void HandleOkClick(object sender, EventArgs e)
        {
            // The picker's color is copied only here, so a cancelled dialog leaves ResultValue at
            // the starting color.
            m_editedValue = m_colorPicker.Color;
            DialogResult = DialogResult.OK;
            Close();
        }

        void HandleCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button panel flows right to left, so Cancel, added first, sits at the right edge
        /// with OK to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new Nevron.UI.WinForm.Controls.NButton();
            this.m_btnOK = new Nevron.UI.WinForm.Controls.NButton();
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_label = new System.Windows.Forms.Label();
            this.m_colorPicker = new Nevron.UI.WinForm.Controls.NColorPicker();
            this.m_flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            
            // m_btnCancel
            
            this.m_btnCancel.Location = new System.Drawing.Point(256, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "F_lantaria.client.cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(HandleCancelClick);
            
            // m_btnOK
            
            this.m_btnOK.Location = new System.Drawing.Point(175, 3);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "F_lantaria.ok";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(HandleOkClick);
            
            // m_flowLayoutPanel
            
            this.m_flowLayoutPanel.Controls.Add(this.m_btnCancel);
            this.m_flowLayoutPanel.Controls.Add(this.m_btnOK);
            this.m_flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(0, 387);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.Size = new System.Drawing.Size(334, 35);
            this.m_flowLayoutPanel.TabIndex = 4;
            
            // m_label
            
            this.m_label.AutoSize = true;
            this.m_label.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_label.Location = new System.Drawing.Point(0, 0);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(0, 13);
            this.m_label.TabIndex = 3;
            
            // m_colorPicker
            
            this.m_colorPicker.ColorPane.BackgroundType = Nevron.UI.WinForm.Controls.BackgroundType.SolidWithFlatBorder;
            this.m_colorPicker.ColorPane.CommandLayout = Nevron.UI.WinForm.Controls.CommandLayout.Grid;
            this.m_colorPicker.ColorPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_colorPicker.ColorPane.Location = new System.Drawing.Point(0, 0);
            this.m_colorPicker.ColorPane.Name = "nColorPicker1_ColorPane";
            this.m_colorPicker.ColorPane.Selectable = true;
            this.m_colorPicker.ColorPane.SelectedIndex = 63;
            this.m_colorPicker.ColorPane.Size = new System.Drawing.Size(326, 293);
            this.m_colorPicker.ColorPane.TabIndex = 0;
            this.m_colorPicker.ColorPane.TabStop = false;
            this.m_colorPicker.ColorPane.Text = "nColorPicker1_ColorPane";
            this.m_colorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_colorPicker.Location = new System.Drawing.Point(0, 13);
            this.m_colorPicker.Name = "m_colorPicker";
            this.m_colorPicker.Size = new System.Drawing.Size(334, 374);
            this.m_colorPicker.TabIndex = 5;
            
            // ColorPropertyEditorForm
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 422);
            this.Controls.Add(this.m_colorPicker);
            this.Controls.Add(this.m_flowLayoutPanel);
            this.Controls.Add(this.m_label);
            this.Name = "ColorPropertyEditorForm";
            this.Text = "LANTARIA.Mimic.Designs.Editors.ColorPropertyEditorForm.Title";
            this.m_flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
