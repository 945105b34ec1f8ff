/*
 * Builds a vertical list of WinForms radio buttons, each paired with a question-mark label that
 * shows a tooltip. Each AddRow call places a radio button in column 0 and a label in column 1 of
 * one table panel, so every row owns two consecutive slots in the panel's control collection.
 * SelectedIndex and SetEnabled rely on that pairing, reaching a row's controls at index row*2 and
 * row*2+1. Checking a button routes through OnCheckedChanged, which stores the button's Tag as
 * SelectedValue and raises CheckedChanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
    using xBase = XtraUserControl;

    public class RadioButtonWithTooltipList : xBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parent of every row; because all radio buttons share this container, checking one
        /// unchecks the others.
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanel;

        public int RowCount => m_tableLayoutPanel.RowCount;

        public event EventHandler<RadioButton, EventArgs> CheckedChanged;

        public RadioButtonWithTooltipList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the Tag of the last checked button, or null after a negative SelectedIndex.
        /// </summary>
        public object SelectedValue { get; private set; }

        public void AddRow(object value, string name = null, string description = null, bool isEnabled = true)
        {
            // Growing RowCount first makes RowCount - 1 the zero-based index of the new row, e.g.
            // 0 on the first call.
            ++m_tableLayoutPanel.RowCount;

            var rb = GetRadioButton(RowCount - 1, value, name);
            rb.Enabled = isEnabled;
            m_tableLayoutPanel.Controls.Add(rb, 0, RowCount - 1);
            var lb = GetLabelControl(RowCount - 1, description);
            lb.Enabled = isEnabled;
            m_tableLayoutPanel.Controls.Add(lb, 1, RowCount - 1);
        }

        public int SelectedIndex
        {
            set
            {
                if (null == m_tableLayoutPanel)
                    return;
                // Row 3 maps to control 6, its radio button, since each row adds a button and then
                // a label.
                var index = value * 2;
                if (0 > index)
                {
                    // Unchecking also fires OnCheckedChanged, but that handler ignores unchecked
                    // senders, so SelectedValue is cleared here directly.
                    foreach (var rb in m_tableLayoutPanel.Controls.OfType<RadioButton>())
                        rb.Checked = false;
                    SelectedValue = null;
                }
                else if (index < m_tableLayoutPanel.Controls.Count)
                {
                    // Checking raises the button's CheckedChanged, which updates SelectedValue and
                    // the public event; an index past the end does nothing.
                    if (m_tableLayoutPanel.Controls[index] is RadioButton rb)
                        rb.Checked = true;
                }
            }
        }

        public void SetEnabled(int row, bool enabled)
        {
            if (null == m_tableLayoutPanel)
                return;
            // Switches both the radio button and its label, which sits at index + 1.
            var index = row * 2;
            if (index < m_tableLayoutPanel.Controls.Count)
            {
                m_tableLayoutPanel.Controls[index].Enabled = enabled;
                m_tableLayoutPanel.Controls[index + 1].Enabled = enabled;
            }
        }

        private static LabelControl GetLabelControl(int index, string tooltip = null)
        {
            var labelControl = new LabelControl();
            labelControl.Appearance.Image = System.Drawing.SystemIcons.Question.ToBitmap().Resize(14, 14);
            labelControl.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl.Name = "RadioButtonOrCheckEditWithDescription" + index;
            labelControl.TabIndex = index;
            labelControl.UseMnemonic = false;
            labelControl.ToolTip = tooltip;
            // A blank tooltip hides the label, leaving its cell in column 1 empty.
            labelControl.Visible = !string.IsNullOrWhiteSpace(tooltip);
            return labelControl;
        }

        private RadioButton GetRadioButton(int index, object tag, string text = null)
        {
            // A blank text hides the button, though it still holds its row and can be checked
            // through SelectedIndex.
            var radioButton = new RadioButton
            {
                AutoSize = true,
                Name = "CheckBoxOrCheckEdit" + index,
                TabIndex = index,
                TabStop = true,
                Text = text,
                UseVisualStyleBackColor = true,
                Tag = tag,
                Visible = !string.IsNullOrWhiteSpace(text)
            };
            radioButton.CheckedChanged += OnCheckedChanged;
            return radioButton;
        }

#pragma warning disable IDE0051 // Remove unused private members
        private CheckEdit GetCheckEdit(int index, object tag, string text= null)
        {
            var ce = new CheckEdit
            {
                Name = "CheckBoxOrCheckEdit" + index,
                TabIndex = index,
                TabStop = true,
                Text = text,
                Tag = tag
            };
            var width = ce.PreferredSize;
            ce.Size = width;
            ce.Properties.CheckStyle = CheckStyles.Radio;
            // To enable radio behavior
            ce.Properties.RadioGroupIndex = 1;
            ce.CheckedChanged += OnCheckedChanged;
            return ce;
        }
#pragma warning restore IDE0051 // Remove unused private members

        protected override void Dispose(bool disposing)
        {
            if (disposing && null != components)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button is handled, so one change raises the event once, not
            // again for the button being unchecked.
            if (sender is RadioButton rb && rb.Checked)
            {
                SelectedValue = rb.Tag;
                CheckedChanged?.Invoke(rb, e);
            }
        }

        /// <summary>
        /// Column 0 is sized to its content and column 1 takes the remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanel = new TableLayoutPanel();
            m_tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanel.ColumnCount = 2;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(0, 0);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.Size = new Size(806, 315);
            m_tableLayoutPanel.TabIndex = 2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "RadioButtonWithTooltipList";
            Size = new Size(806, 315);
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
