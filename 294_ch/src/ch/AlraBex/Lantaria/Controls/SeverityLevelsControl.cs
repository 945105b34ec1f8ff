/*
 * Shows one ImageCheckEdit per standard severity level, stacked top to bottom. Each check box
 * keeps its SeverityLevel in Tag. SelectedSeverities reads and writes the checked state through
 * that tag, so the list must be built before the property is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;


namespace ch.AlraBex.Lantaria.Controls
{
    public class SeverityLevelsControl : XtraUserControl
    {
        private IContainer components;

        #region Properties

        /// <summary>
        /// Gets or sets the list of selected severities
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SeverityLevel[] SelectedSeverities
        {
            get
            {
                // The array follows the order of Controls, which is the order UpdateListItems
                // added the items in. The cast needs every ImageCheckEdit child to carry a
                // SeverityLevel in Tag.
                return Controls
                       .OfType<ImageCheckEdit>()
                       .Where(i => i.Checked)
                       .Select(i => (SeverityLevel)i.Tag)
                       .ToArray();
            }

            set
            {
                foreach (ImageCheckEdit checkTextEdit in Controls.OfType<ImageCheckEdit>())
                {
                    // A null value unchecks every item. Levels in value that have no matching item
                    // are ignored.
                    checkTextEdit.Checked = value != null && value.Contains((SeverityLevel)checkTextEdit.Tag);
                }
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public SeverityLevelsControl()
        {
            InitializeComponent();

            // This is the only call, so the list reflects StandardSeverities as it was at
            // construction.
            UpdateListItems();
        }

        #region Private Methods

        private void UpdateListItems()
        {
            int itemCount = 0;
            // If the list is null or empty, no items are added and the control stays empty.
            if (SeverityLevel.StandardSeverities != null
            && SeverityLevel.StandardSeverities.Length > 0)
            {
                foreach (SeverityLevel sev in SeverityLevel.StandardSeverities)
                {
                    // Y is the sum of the heights of the items already placed. For example, with
                    // heights of 20 the items sit at 0, 20 and 40.
                    var checkedEdit = new ImageCheckEdit
                    {
                        Name = sev.GetName(false),
                        Location = new Point(0, itemCount)
                    };
                    itemCount += checkedEdit.Height;

                    checkedEdit.Label = SeverityLevel.SeverityInfoSet.GetSeverityName(sev, false);
                    checkedEdit.Image = sev.GetIcon(sev.GetColor());

                    Controls.Add(checkedEdit);

                    // SelectedSeverities relies on this tag for both reading and writing.
                    checkedEdit.Tag = sev;
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            SuspendLayout();
            // 
            // SeverityLevelsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Name = "SeverityLevelsControl";
            Size = new Size(134, 148);
            ResumeLayout(false);
        }

        #endregion
    }
}
