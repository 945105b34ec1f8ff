/*
 * Shows a read-only summary of the operation just before it runs. Each time the page is activated,
 * the text control is cleared and refilled from the option groups a subclass supplies. Each group
 * is written as a bold title, followed by its options indented one tab, followed by a blank line.
 * Activation also replaces the dialog's Next caption with the Execute text. Validation clears the
 * page's previous errors before deferring to the base.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.DataManagement;
    using ch.AlraBex.Lantaria.DataManagement.Common;
    using ch.AlraBex.Lantaria.Forms.Wizard;

    /// <summary>Base class that can be used to show a summary for operation to be executed.</summary>
    public class SummaryWizardControl : ch.AlraBex.Lantaria.Controls.WizardContentPaneBase
    {
        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="SummaryWizardControl"/> class.</summary>
        public SummaryWizardControl() : base(Properties.Resource.SummaryPage_Instruction)
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the content of the 'Execute' button.</summary>
        protected virtual string DialogNextText
        {
            get
            {
                return Properties.Resource.SummaryWizardControl_Execute;
            }
        }

        /// <summary>Gets the option group summaries to be written to the summary control.</summary>
        protected virtual IEnumerable<OptionGroupSummary> OptionGroupSummaries
        {
            get
            {
                // Returning null means nothing is written, leaving an empty summary.
                return null;
            }
        }

        #endregion

        #region Public methods

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            // Clearing first stops repeated activations from appending the same groups again.
            this.m_textSummaryControl.Clear();

            this.WriteDataRepositoryOperationsOptions();

            // The caption is changed only when the control is hosted in a dialog.
            if (e.UserControl.Dialog != null)
            {
                e.UserControl.Dialog.NextText = this.DialogNextText;
            }
        }

        public override bool OnValidated()
        {
            // Old error markers are removed so only the base validation's result remains.
            this.ClearErrors();

            return base.OnValidated();
        }

        #endregion

        #region WriteDataRepositoryOperationOptions

        /// <summary>Writes the option groups and their options to the summary control.</summary>
        private void WriteDataRepositoryOperationsOptions()
        {
            var summaries = this.OptionGroupSummaries;

            // A null sequence and a group with null Options are both skipped instead of failing. A
            // group titled A with options x and y is written as bold A, a tab with x, a tab with
            // y, then an empty line.
            if (summaries != null)
            {
                foreach (var groupSummary in summaries)
                {
                    this.m_textSummaryControl.WriteBoldLine(groupSummary.GroupTitle);

                    if (groupSummary.Options != null)
                    {
                        foreach (var option in groupSummary.Options)
                        {
                            this.m_textSummaryControl.WriteTabs(1);
                            this.m_textSummaryControl.WriteLine(option);
                        }
                    }

                    // The empty line separates each group from the next one.
                    this.m_textSummaryControl.WriteLine(string.Empty);
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_textSummaryControl = new ch.AlraBex.Lantaria.Controls.TextSummaryControl();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_textSummaryControl, 0, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(689, 429);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_textSummaryControl
            // 
            this.m_textSummaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textSummaryControl.Location = new System.Drawing.Point(3, 3);
            this.m_textSummaryControl.Name = "m_textSummaryControl";
            this.m_textSummaryControl.Size = new System.Drawing.Size(683, 423);
            this.m_textSummaryControl.TabIndex = 0;
            // 
            // SummaryWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "SummaryWizardControl";
            this.Size = new System.Drawing.Size(689, 429);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private ch.AlraBex.Lantaria.Controls.TextSummaryControl m_textSummaryControl;
    }
}
