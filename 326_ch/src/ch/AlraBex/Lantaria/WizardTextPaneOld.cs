/*
 * Shows one wizard step that displays only a centred text label, bold by default, whose text and
 * font style can be set when it is built or changed later.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
    [Obsolete]
    public class WizardTextPaneOld : WizardContentPaneBaseOld
    {
        private IContainer       components;
        private TableLayoutPanel m_table;
        private Label            m_lblText;

        public string PaneText
        {
            get { return m_lblText.Text; }
            set
            {
                // The label is changed through InvokeIfRequired, so this setter can also be called
                // off the UI thread.
                this.InvokeIfRequired(new Func<string>(() => m_lblText.Text = value));
            }
        }

        public FontStyle PaneTextFontStyle
        { 
            get { return m_lblText.Font.Style; }
            // Makes a new font from the current one, so the family and size stay and only the
            // style changes.
            set { m_lblText.Font = new Font(m_lblText.Font, value); }
        }

        /// <summary>
        /// Kept for the designer only; outside design mode it throws before any controls are built.
        /// </summary>
        protected WizardTextPaneOld()
        {
            if (!this.IsInDesignMode())
                throw new ApplicationException(@"This constructor may only be used by the designer");
            InitializeComponent();
        }

        public WizardTextPaneOld(string shortDescription,
                              string longDescription) : base(shortDescription, longDescription)
        {
            InitializeComponent();
        }

        public WizardTextPaneOld(string     shortDescription,
                              string     longDescription,
                              string     text,
                              FontStyle fontStyle) : this(shortDescription, longDescription)
        {
            m_lblText.Text = text;
            // Replaces the designer's bold default with the requested style.
            m_lblText.Font = new Font(m_lblText.Font, fontStyle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_table = new TableLayoutPanel();
            this.m_lblText = new Label();
            this.m_table.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_table
            // 
            this.m_table.ColumnCount = 1;
            this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_table.Controls.Add(this.m_lblText, 0, 0);
            this.m_table.Dock = DockStyle.Fill;
            this.m_table.Location = new Point(0, 0);
            this.m_table.Name = "m_table";
            this.m_table.RowCount = 1;
            this.m_table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 303F));
            this.m_table.Size = new Size(542, 303);
            this.m_table.TabIndex = 0;
            // 
            // m_lblText
            // 
            this.m_lblText.AutoSize = true;
            this.m_lblText.Dock = DockStyle.Fill;
            this.m_lblText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_lblText.Location = new Point(10, 10);
            this.m_lblText.Margin = new Padding(10);
            this.m_lblText.Name = "m_lblText";
            this.m_lblText.Size = new Size(522, 283);
            this.m_lblText.TabIndex = 2;
            this.m_lblText.Text = "Text";
            this.m_lblText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // WizardTextPaneOld
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_table);
            this.Name = "WizardTextPaneOld";
            this.m_table.ResumeLayout(false);
            this.m_table.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
